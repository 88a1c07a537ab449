// The start: does MediaPortal's part for MyPlanner and no more. It reads the plug-in's entries,
// loads its skin, shows its window and clicks its buttons from commands on standard input.
using MediaPortal.GUI.Library;
using System;

namespace Example
{
	public class Program
	{
		public static int Main(string[] args)
		{
			cplanner1000.Main plugin = new cplanner1000.Main();
			ISetupForm setup = plugin;
			Console.WriteLine("PluginName: " + setup.PluginName());
			Console.WriteLine("Description: " + setup.Description());
			Console.WriteLine("Author: " + setup.Author());
			Console.WriteLine("CanEnable: " + setup.CanEnable());
			Console.WriteLine("DefaultEnabled: " + setup.DefaultEnabled());
			Console.WriteLine("HasSetup: " + setup.HasSetup());
			Console.WriteLine("GetWindowId: " + setup.GetWindowId());
			string text, image, imageFocus, picture;
			bool home = setup.GetHome(out text, out image, out imageFocus, out picture);
			Console.WriteLine("GetHome: " + home + ", text \"" + text + "\", picture \"" + picture + "\"");

			GUIGraphicsContext.Skin = args.Length > 0 ? args[0] : "skin";
			if (!plugin.Init())
			{
				Console.WriteLine("The skin could not be loaded from " + GUIGraphicsContext.Skin);
				return 1;
			}
			plugin.Show();
			PrintMonth(plugin);
			string line;
			while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
			{
				switch (line.Trim())
				{
					case "next":
						plugin.Click(2);
						PrintMonth(plugin);
						break;
					case "prev":
						plugin.Click(3);
						PrintMonth(plugin);
						break;
					case "setup":
						setup.ShowPlugin();
						break;
				}
			}
			return 0;
		}

		/// <summary>
		/// Prints the title label, then the 37 day buttons in rows of seven, Sunday first.
		/// </summary>
		private static void PrintMonth(GUIWindow window)
		{
			Console.WriteLine(((GUILabelControl) window.GetControl(4)).Label);
			Console.WriteLine(" Su Mo Tu We Th Fr Sa");
			for (int position = 0; position < 37; position++)
			{
				GUIButtonControl button = (GUIButtonControl) window.GetControl(101 + position);
				Console.Write(button.Visible ? button.Label.PadLeft(3) : "   ");
				if (position % 7 == 6 || position == 36) Console.WriteLine();
			}
		}
	}
}
