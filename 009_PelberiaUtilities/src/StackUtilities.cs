#region

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

#endregion

namespace Pelberia.Utilities {
	/// <summary>
	/// Looks at the current call stack to find out what caused the current code to run, e.g.
	/// whether a grid entered edit mode because of a mouse click or a key press.
	/// </summary>
	public static class StackUtilities {
		/// <summary>
		/// Endings of method names that show a mouse button is being handled: the Windows Forms
		/// message handlers (WmMouseDown, WmMouseUp), the On... methods that raise the events
		/// (OnMouseDown, OnMouseUp, OnMouseClick, OnMouseDoubleClick) and event handlers named like
		/// "grid_MouseDown". A plain OnClick is not enough on its own, because PerformClick from
		/// the keyboard also calls it; a real click always has one of these below it.
		/// </summary>
		private static readonly string[] mouseClickMethodEndings = {
			"MouseDown", "MouseUp", "MouseClick", "MouseDoubleClick"
		};

		/// <summary>
		/// True when every one of <paramref name="searchStrings"/> is contained (case-sensitive) in
		/// the name of at least one method on the current call stack (frames of this class
		/// excluded). For example ("InternalCloseDropDown", "WndProc") is true only when both kinds
		/// of method are among the callers.
		/// </summary>
		/// <param name="searchStrings">The texts to look for in method names.</param>
		public static bool DoStackMethodsContainString(params string[] searchStrings) {
			MethodBase[] methods = GetCallerMethods();
			foreach(string searchString in searchStrings) {
				bool found = false;
				foreach(MethodBase method in methods) {
					if(method.Name.IndexOf(searchString, StringComparison.Ordinal) >= 0) {
						found = true;
						break;
					}
				}
				if(!found) {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// True when the current code runs because of a mouse click: some method on the call stack
		/// handles a mouse button message or raises a mouse button event (for example
		/// Control.WmMouseDown, OnMouseDown, OnMouseUp, OnMouseClick, or a "..._MouseDown" handler).
		/// False when, for example, the code was reached from the keyboard or called directly.
		/// Mouse moves, hovers and wheel turns do not count. Callers use this to act differently
		/// for a click (e.g. open a drop-down where the cell was clicked) than for a key press.
		/// </summary>
		public static bool IsCurrentStackMouseClickDriven() {
			foreach(MethodBase method in GetCallerMethods()) {
				string name = method.Name;
				foreach(string ending in mouseClickMethodEndings) {
					if(name.EndsWith(ending, StringComparison.Ordinal)) {
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// The methods on the current call stack, innermost first, leaving out the frames of this class.
		/// </summary>
		private static MethodBase[] GetCallerMethods() {
			StackFrame[] frames = new StackTrace(false).GetFrames() ?? new StackFrame[0];
			List<MethodBase> methods = new List<MethodBase>(frames.Length);
			foreach(StackFrame frame in frames) {
				MethodBase method = frame.GetMethod();
				if(method == null || method.DeclaringType == typeof(StackUtilities)) {
					continue;
				}
				methods.Add(method);
			}
			return methods.ToArray();
		}
	}
}
