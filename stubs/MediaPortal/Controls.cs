// Stand-in for the MediaPortal host (MediaPortal.GUI.Library): the skin controls and the action
// type that a window plug-in uses. MediaPortal itself is not rebuilt here.
using System;

namespace MediaPortal.GUI.Library
{
	/// <summary>
	/// Binds a window's field to the skin control with this id when the window loads its skin.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class SkinControlAttribute : Attribute
	{
		private int id;

		public SkinControlAttribute(int id)
		{
			this.id = id;
		}

		public int ID
		{
			get { return id; }
		}
	}

	public class GUIControl
	{
		private bool visible = true;

		public virtual bool Visible
		{
			get { return visible; }
			set { visible = value; }
		}
	}

	public class GUIButtonControl : GUIControl
	{
		public string Label = String.Empty;
	}

	public class GUILabelControl : GUIControl
	{
		public string Label = String.Empty;
	}

	/// <summary>
	/// Holds the controls nested inside it in the skin.
	/// </summary>
	public class GUIGroup : GUIControl
	{
	}

	public class Action
	{
		public enum ActionType
		{
			ACTION_SELECT_ITEM = 7
		}
	}
}
