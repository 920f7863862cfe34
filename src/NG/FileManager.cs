/*
 * Downloads a list of URLs one after another inside a Unity coroutine and writes each response
 * body to disk, counting how many succeed. DownloadData drives the loop: it starts DownloadFile
 * for each URL and waits on it. DownloadFile reports back through DownloadedFile, which bumps the
 * shared downloadCount that downloadRate shows. The singleton is set in Awake, so instance is null
 * until that has run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace NG{
	public class FileManager : NScript {	
		
		private static FileManager _instance;
		public string[] urls;
		private int downloadCount;
		private WWW www;
		private int totalCount;
		private float _downloadRate;

		public delegate void delegateDownLoadedFile(string error);
		public delegate void delegateDownLoadedData(int failCount);
			
		public static FileManager instance{
			get{
				return _instance;
			}
		}

		/// <summary>
		/// Progress as text; for example, 3 of 5 files done gives "3/5".
		/// </summary>
		public string downloadRate{
			get{
				return string.Empty+downloadCount+"/"+totalCount;
			}
		}

		public static bool Exist(string path){
			return File.Exists(path);
		}
		
		private void SaveFile(string path, byte[] byteData){
			PrintDebug("SaveFile : "+path);
			
			// FileMode.Create truncates an existing file, so a repeated download overwrites the
			// earlier copy.
			FileStream fs = new FileStream(path, FileMode.Create);
			fs.Seek(0, SeekOrigin.Begin);
			fs.Write(byteData, 0, byteData.Length);
			
			fs.Close();
		}
		
		/// <summary>
		/// Only a null or empty error counts as success; a failed download leaves both counters
		/// unchanged.
		/// </summary>
		private void DownloadedFile(string error){
			if(error == null || error.Length == 0)
			{
				downloadCount++;
				_downloadRate = (float)downloadCount / totalCount;
			}
		}

		/// <summary>
		/// saveDir is joined to the file name by plain concatenation, so it must end with a path
		/// separator. When all URLs are done, function receives the number of failures: 5 URLs with
		/// 4 successes gives function(1).
		/// </summary>
		public IEnumerator DownloadData(List<string> urls, string saveDir, delegateDownLoadedData function = null){
			downloadCount = 0;
			totalCount = urls.Count;
			_downloadRate = (float)downloadCount / totalCount;
			
			for(int n = 0; n < totalCount; n++){
				string url = urls[n];
				string filename = Path.GetFileName(url);
				// Yielding the inner coroutine makes the downloads strictly sequential, so
				// downloadCount is only touched by one file at a time.
				yield return StartCoroutine( DownloadFile(url, saveDir+filename, DownloadedFile) );
			}
			
			if(function != null){
				PrintDebug("Download complete");
				function(totalCount - downloadCount);
			}
			
			yield return null;
		}
		
		public IEnumerator DownloadFile(string url, string savePath, delegateDownLoadedFile function = null){
			www = new WWW(url);
			PrintDebug("Start download file : "+url);
			
			yield return www;
			
			PrintDebug("Downloaded file : "+url);
			
			if(www.error == null)
			{
				do{
					if(www.isDone){
						SaveFile(savePath, www.bytes);
					}else{
						print("www.isDone : "+www.isDone);
					}
					
					Thread.Sleep(500);
				}while(!www.isDone);
				
			}else
			{
				Debug.LogWarning("DownloadFile error: " + www.error);
			}
			
			if(function != null){
				function(www.error);
			}
		}

		void Awake(){
			_instance = this;
		}
		
		void Start () {
		}
		
		void Update () {
		}
	}
}
