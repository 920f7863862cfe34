/*
 * Fetches a text configuration over HTTP and keeps its entries in an INI-like table keyed by
 * section and key. Download waits for the request, hands the body to Parsing, and then calls the
 * callback with the request's error, which is null on success. GetValue and GetInt read that
 * table, so they only return data once a download has been parsed.
 */
using UnityEngine;
using System;
using System.Collections;

public class NGConfig : NScript {

	/// <summary>
	/// Used as the Hashtable key. Struct equality compares both strings, so a freshly built pair
	/// finds a stored entry with the same section and key.
	/// </summary>
	struct SectionPair{
		public string Section;
		public string Key;
	}
	
	public delegate void delegateDownloaded(string text);
	private const string Config_Dir = "/RP3D_Mini";
	
	Hashtable keyPairs = new Hashtable();
	
	private static NGConfig _instance;
	public static NGConfig instance{
		get{
			return _instance;
		}
	}
	
	public IEnumerator Download(delegateDownloaded function = null){
		string platform = "/Android";
		
		string url = "http://config.example/RP3D/RP3D_Mini"+platform+"/Config.txt";
	  	WWW download = new WWW(url);
	    yield return download;

		if (download.error == null) {
			// 파싱
			Parsing(download.text);
      	} else {
        	PrintDebug("download.error : "+download.error);
      	}
		
		if(function != null){
			function (download.error);
		}
		
		PrintDebug("DownloadScenes");
	}
	
	// 파싱
	void Parsing(string text){
		string currentSection = string.Empty;
		string commentChar = "#";
		
		string[] parts = null;
		
		string[] lines = text.Split ('\n');
		foreach (string line in lines){
			string theline = line.Trim();
			
			if (theline != string.Empty){
				if (theline.StartsWith("[") && theline.EndsWith("]"))
					currentSection = theline.Substring(1,theline.Length-2);
				
                // Ignore commented lines
				else if (!theline.StartsWith(commentChar)){
					// Use the parts
					parts = theline.Split(new char[] { '=' }, 2);
					
					SectionPair sectionPair;
					string value = null;
					if (currentSection == null)
						currentSection = "ROOT";
					sectionPair.Section = currentSection; 
					// The line is split only at the first '=', so "a=b=c" gives key "a" and value
					// "b=c". Neither part is trimmed, so "a = b" stores key "a " with value " b".
					// A line without '=' stores a null value.
					sectionPair.Key = parts[0];
					if (parts.Length > 1)
						value = parts[1];

					// A key repeated in a section keeps its last value.
					keyPairs[sectionPair] = value;
				}
			}	
		}
		
		if(showDebug){
			foreach (SectionPair key in keyPairs.Keys){
				PrintDebug(key.Key+" : "+keyPairs[key]);
			}
		}
	}
	
	public string GetValue(string section, string key){
		SectionPair sectionPair;
		sectionPair.Section = section;
		sectionPair.Key = key;
		
		return (string)keyPairs[sectionPair];
	}
	
	public int GetInt(string section, string key){
		string value = GetValue(section, key);
		if(value == null || value.Length < 1) return 0;
		// A missing or empty value gives 0. Non-numeric text makes int.Parse throw. For example,
		// "[Game]" followed by "level=3" makes GetInt("Game","level") return 3.
		return int.Parse(value);
	}		
	
	void Awake(){
		_instance = this;
		DontDestroyOnLoad(this);
	}
	
	void Start () {
		
	}
}
