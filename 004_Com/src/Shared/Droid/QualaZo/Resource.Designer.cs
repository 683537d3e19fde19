#pragma warning disable 1591

namespace Shared.Droid.QualaZo {
	
	
	/// <summary>
	///  This code is generated from a .meta file. 
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.BuildTools.PrepTasks.MetaDataFileToMagicCode.MakeMagicCode", "1.0.0.0")]
	public partial class Resource {
		
		static Resource() {
			global::Xamarin.Android.AndroidResource.EnsureResourceGenerationWasDone();
		}
	}
}
#pragma warning restore 1591
