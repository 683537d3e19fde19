using System;
using Android.Runtime;

namespace Com.Renveto.Widget.Gdmapkit
{
	// Metadata.xml XPath interface reference: path="*[@package='com.renveto.widget.gdmapkit']/interface[@name='OnGeofenceCallback']"
	[Register ("com/renveto/widget/gdmapkit/OnGeofenceCallback", "", "Com.Renveto.Widget.Gdmapkit.IOnGeofenceCallbackInvoker")]
	public partial interface IOnGeofenceCallback : IJavaObject {
		// Metadata.xml XPath method reference: path="*[@package='com.renveto.widget.gdmapkit']/interface[@name='OnGeofenceCallback']/method[@name='OnSaveCallback' and count(parameter)=4 and parameter[1][@type='double'] and parameter[2][@type='double'] and parameter[3][@type='float'] and parameter[4][@type='java.lang.String']]"
		[Register ("OnSaveCallback", "(DDFLjava/lang/String;)V", "GetOnSaveCallback_DDFLjava_lang_String_Handler:Com.Renveto.Widget.Gdmapkit.IOnGeofenceCallbackInvoker, Shared.Droid.QualaZo")]
		void OnSaveCallback (double p0, double p1, float p2, string p3);
	}
}
