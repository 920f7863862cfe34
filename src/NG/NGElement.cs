using UnityEngine;
using System.Collections.Generic;

namespace NG{
	/// <summary>
	/// Base of the NG widgets: a rect anchored by layout inside its parent, or inside the screen in
	/// unscaled units at the top, with an optional texture and child elements.
	/// </summary>
	public class NGElement {
		public NGGUI.LAYOUT layout;
		public Rect rect;
		public Texture texture;
		public bool show = true;
		public List<NGElement> childs = new List<NGElement>();
		protected NGElement parent;
		protected bool debug;
		
		public NGElement(){
		}
		
		public NGElement(NGGUI.LAYOUT layout, Rect rect, string textureName, bool debug = false){
			this.layout = layout;
			this.rect = rect;
			this.debug = debug;
			if(!string.IsNullOrEmpty(textureName))
				texture = (Texture2D)Resources.Load(textureName, typeof(Texture2D));
		}
		
		public void Add(NGElement child){
			child.parent = this;
			childs.Add(child);
		}
		
		public Rect GetPosition(){
			return GetPosition(rect);
		}
		
		public Rect GetPosition(Rect rect){
			if(parent == null)
				return NGGUI.Layout(layout, rect, NGGUI.LAYOUT.LayoutLT, new Rect(0, 0, rect.width, rect.height));
			return NGGUI.Layout(NGGUI.LAYOUT.LayoutLT, parent.GetPosition(), layout, rect);
		}
		
		public void Draw(){
			DrawMe(debug);
			DrawChils();
		}
		
		public virtual void DrawMe(bool showLog = false){
			if(!show || texture == null) return;
			NGG.DrawTextureRatio(NGGUI.LAYOUT.LayoutLT, GetPosition(), texture, showLog);
		}
		
		public virtual void DrawChils(){
			foreach(NGElement child in childs)
				child.Draw();
		}
		
		public virtual void Show(bool show){
			this.show = show;
		}
	}
}
