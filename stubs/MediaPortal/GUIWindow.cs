// Stand-in for the MediaPortal host (MediaPortal.GUI.Library): a window that loads its skin file
// and binds its [SkinControlAttribute] fields, and the host's calls that show it and click its
// controls. MediaPortal itself is not rebuilt here.
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;

namespace MediaPortal.GUI.Library
{
	public class GUIGraphicsContext
	{
		/// <summary>
		/// The folder of the current skin.
		/// </summary>
		public static string Skin;
	}

	public class GUIWindow
	{
		private int windowId;
		private Dictionary<int, GUIControl> controls = new Dictionary<int, GUIControl>();

		public virtual int GetID
		{
			get { return windowId; }
			set { windowId = value; }
		}

		public virtual bool Init()
		{
			return true;
		}

		/// <summary>
		/// Creates a control for each &lt;control&gt; of the skin file and sets each
		/// [SkinControlAttribute] field to the control with its id. Returns false when the file
		/// does not exist. A backslash in the path is this machine's separator, as on Windows.
		/// </summary>
		public bool Load(string skinFileName)
		{
			string path = skinFileName.Replace('\\', Path.DirectorySeparatorChar);
			if (!File.Exists(path)) return false;
			XmlDocument document = new XmlDocument();
			document.Load(path);
			controls.Clear();
			AddControls(document.DocumentElement.SelectSingleNode("controls"));
			foreach (FieldInfo field in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				SkinControlAttribute attribute = (SkinControlAttribute) System.Attribute.GetCustomAttribute(field, typeof(SkinControlAttribute));
				GUIControl control;
				if (attribute != null && controls.TryGetValue(attribute.ID, out control))
				{
					field.SetValue(this, control);
				}
			}
			return true;
		}

		private void AddControls(XmlNode parent)
		{
			foreach (XmlNode node in parent.SelectNodes("control"))
			{
				XmlNode label = node.SelectSingleNode("label");
				string text = label == null ? string.Empty : label.InnerText;
				GUIControl control;
				switch (node.SelectSingleNode("type").InnerText)
				{
					case "button":
						GUIButtonControl button = new GUIButtonControl();
						button.Label = text;
						control = button;
						break;
					case "label":
						GUILabelControl labelControl = new GUILabelControl();
						labelControl.Label = text;
						control = labelControl;
						break;
					default:
						control = new GUIGroup();
						break;
				}
				controls[int.Parse(node.SelectSingleNode("id").InnerText)] = control;
				AddControls(node);
			}
		}

		/// <summary>
		/// The host's side: shows the window, as MediaPortal does when it activates it.
		/// </summary>
		public void Show()
		{
			OnPageLoad();
		}

		/// <summary>
		/// The host's side: clicks the control with this id.
		/// </summary>
		public void Click(int controlId)
		{
			OnClicked(controlId, GetControl(controlId), Action.ActionType.ACTION_SELECT_ITEM);
		}

		public GUIControl GetControl(int controlId)
		{
			GUIControl control;
			controls.TryGetValue(controlId, out control);
			return control;
		}

		protected virtual void OnPageLoad()
		{
		}

		protected virtual void OnClicked(int controlId, GUIControl control, Action.ActionType actionType)
		{
		}
	}
}
