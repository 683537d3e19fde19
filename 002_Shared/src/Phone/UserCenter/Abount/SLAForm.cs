/*
 * Opens a page whose body is a web view loading a fixed privacy-policy web page.
 */
using Shared;
using Shared.Common;


namespace Shared.Phone.UserCenter.Abount
{
	public class SLAForm : EditorCommonForm
	{
		public void ShowForm()
		{
			SetTitleText(Language.StringByID(R.MyInternationalizationString.SLA));
			InitMiddleFrame();
		}

		void InitMiddleFrame()
		{

			//TelvotoHome隐私政策
			string path = "https://privacy.example/PrivacyPolicy.html";


			// The view takes the body frame's width and height, so the page fills the area under
			// the title.
			WebView WebV = new WebView();
			WebV.Width = bodyFrameLayout.Width;
			WebV.Height = bodyFrameLayout.Height;
			bodyFrameLayout.AddChidren(WebV);
			WebV.LoadRequest(path);
		}
	}
}
