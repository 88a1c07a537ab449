// Stand-in for the MediaPortal host (MediaPortal.GUI.Library): the entry that MediaPortal's
// configuration and home screen read from a plug-in. MediaPortal itself is not rebuilt here.
namespace MediaPortal.GUI.Library
{
	public interface ISetupForm
	{
		string PluginName();
		string Description();
		string Author();
		void ShowPlugin();
		bool CanEnable();
		int GetWindowId();
		bool DefaultEnabled();
		bool HasSetup();
		bool GetHome(out string strButtonText, out string strButtonImage, out string strButtonImageFocus, out string strPictureImage);
	}
}
