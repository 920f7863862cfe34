/*
 * Plain rectangle and size types, plus anchor-based placement for on-screen GUI. A LAYOUT value
 * picks one of nine anchors, from left, center or right crossed with top, center or bottom. Layout
 * turns an offset rect measured from that anchor into top-left coordinates inside a container of
 * the given size. The Rect overload first places a parent that way on the unscaled screen, then
 * places a child relative to that parent using the same anchor rules.
 */
using UnityEngine;

namespace NG{
	// NGRect
	public class NGRect{
		public float x;
		public float y;
		public float width;
		public float height;
		
		public NGRect(){
			x = 0.0f;
			y = 0.0f;
			width = 0.0f;
			height = 0.0f;
		}
		
		public NGRect(float x, float y, float width, float height){
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}
	
	public class NGSize{
		public float width;
		public float height;
		
		public NGSize(){
			width = 0.0f;
			height = 0.0f;
		}
		
		public NGSize(float width, float height){
			this.width = width;
			this.height = height;
		}
		
		public static NGSize operator +(NGSize s1, NGSize s2){
			return new NGSize(s1.width + s2.width, s1.height + s2.height);
		}
		
		public static NGSize operator -(NGSize s1, NGSize s2){
			return new NGSize(s1.width - s2.width, s1.height - s2.height);
		}
	}
	
	// NGGUI
	public class NGGUI {
		/// <summary>
		/// Each long name is an alias of a short one, so LeftTop and LayoutLT are the same value
		/// and compare equal.
		/// </summary>
		public enum LAYOUT{ LayoutLT = 0, LayoutLB = 1, LayoutLC = 2, LayoutRT = 3, LayoutRB = 4, LayoutRC = 5, LayoutCT = 6, LayoutCC = 7, LayoutCB = 8,
							LeftTop = LayoutLT, LeftBottom = LayoutLB, LeftCenter = LayoutLC, RightTop = LayoutRT, RightBottom = LayoutRB, RightCenter = LayoutRC, CenterTop = LayoutCT, CenterCenter = LayoutCC, CenterBottom = LayoutCB};
		
		public static int Add(int a, int b){
			return a + b;
		}
		
		public static int Sub(int a, int b){
			return a - b;
		}
		
		/// <summary>
		/// rect.x and rect.y are insets from the chosen anchor: right and bottom anchors measure
		/// the gap from the far edge, and center anchors add the offset to the centered position.
		/// rtResult is the same object as rect, so the caller's rect is changed in place and
		/// returned. Example for LayoutCC with size 800x600 and rect (0,0,200,100): x =
		/// (800-200)*0.5 = 300, y = (600-100)*0.5 = 250.
		/// </summary>
		public static NGRect Layout(LAYOUT layoutType, NGRect rect, NGSize size){
			NGRect rtResult = rect;
			
			if(layoutType == LAYOUT.LayoutLT){
				// (0, 0)
			}else if(layoutType == LAYOUT.LayoutRT){ // 1280 - 448 - 10, 780, 448 x 162
				rtResult.x = size.width - rect.width - rect.x;
			}else if(layoutType == LAYOUT.LayoutLB){
				rtResult.y = size.height - rect.height - rect.y;
			}else if(layoutType == LAYOUT.LayoutRB){
				rtResult.x = size.width - rect.width - rect.x;
				rtResult.y = size.height - rect.height - rect.y;
			}else if(layoutType == LAYOUT.LayoutCT){
				rtResult.x = (size.width - rect.width)*0.5f + rect.x;
			}else if(layoutType == LAYOUT.LayoutCC){
				rtResult.x = (size.width - rect.width)*0.5f + rect.x;
				rtResult.y = (size.height - rect.height)*0.5f + rect.y;
			}else if(layoutType == LAYOUT.LayoutCB){
				rtResult.x = (size.width - rect.width)*0.5f + rect.x;
				rtResult.y = size.height - rect.height - rect.y;
			}else if(layoutType == LAYOUT.LayoutLC){
				rtResult.y = (size.height - rect.height)*0.5f + rect.y;
			}else if(layoutType == LAYOUT.LayoutRC){
				rtResult.x = size.width - rect.width - rect.x;
				rtResult.y = (size.height - rect.height)*0.5f + rect.y;
			}
			
			return rtResult;
		}
		
		public static Rect Layout(LAYOUT layoutParent, Rect rectParent, LAYOUT layout, Rect rectChild){
			// The parent is placed against the screen size divided by NGG's ratio, so parent and
			// child stay in unscaled units; the result is not multiplied back by the ratio.
			Rect rtParent = Layout(layoutParent, rectParent, new NGSize(Screen.width/NGG.GetRatio(), Screen.height/NGG.GetRatio()));
			
			// The child keeps its own width and height; only x and y are computed below. A layout
			// value outside the nine anchors leaves the child at (0,0).
			Rect rtResult = new Rect(0, 0, rectChild.width, rectChild.height);
			if(layout == LAYOUT.LayoutLT){
				rtResult.x = rtParent.x + rectChild.x;
				rtResult.y = rtParent.y + rectChild.y;
			}else if(layout == LAYOUT.LayoutLC){
				rtResult.x = rtParent.x + rectChild.x;
				rtResult.y = rtParent.y + (rtParent.height - rectChild.height)*0.5f + rectChild.y;
			}else if(layout == LAYOUT.LayoutLB){
				rtResult.x = rtParent.x + rectChild.x;
				// Bottom anchor: the child's bottom edge sits rectChild.y above the parent's
				// bottom. For example, parent y 100 and height 200 with child height 50 and y 10
				// gives 100+200-50-10 = 240.
				rtResult.y = rtParent.y + rtParent.height - rectChild.height - rectChild.y;
			}else if(layout == LAYOUT.LayoutRT){
				rtResult.x = rtParent.x + rtParent.width - rectChild.width - rectChild.x;
				rtResult.y = rtParent.y + rectChild.y;
			}else if(layout == LAYOUT.LayoutRC){
				rtResult.x = rtParent.x + rtParent.width - rectChild.width - rectChild.x;
				rtResult.y = rtParent.y + (rtParent.height - rectChild.height)*0.5f + rectChild.y;
			}else if(layout == LAYOUT.LayoutRB){
				rtResult.x = rtParent.x + rtParent.width - rectChild.width - rectChild.x;
				rtResult.y = rtParent.y + rtParent.height - rectChild.height - rectChild.y;
			}else if(layout == LAYOUT.LayoutCT){
				rtResult.x = rtParent.x + (rtParent.width - rectChild.width)*0.5f + rectChild.x;
				rtResult.y = rtParent.y + rectChild.y;
			}else if(layout == LAYOUT.LayoutCC){
				rtResult.x = rtParent.x + (rtParent.width - rectChild.width)*0.5f + rectChild.x;
				rtResult.y = rtParent.y + (rtParent.height - rectChild.height)*0.5f + rectChild.y;
			}else if(layout == LAYOUT.LayoutCB){
				rtResult.x = rtParent.x + (rtParent.width - rectChild.width)*0.5f + rectChild.x;
				rtResult.y = rtParent.y + rtParent.height - rectChild.height - rectChild.y;
			}
			
			return rtResult;
		}
		
		/// <summary>
		/// Converts Unity's Rect to NGRect and back, so the Rect overloads can reuse the
		/// single-rect placement above.
		/// </summary>
		private static Rect Layout(LAYOUT layout, Rect rect, NGSize size){
			NGRect rt = Layout (layout, new NGRect(rect.x, rect.y, rect.width, rect.height), size);
			return new Rect(rt.x, rt.y, rt.width, rt.height);
		}
	}
}
