using System;
using Android.Runtime;

namespace Com.Autonavi.Amap.Mapcore.Interfaces
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IText']"
	[Register ("com/autonavi/amap/mapcore/interfaces/IText", "", "Com.Autonavi.Amap.Mapcore.Interfaces.ITextInvoker")]
	public interface IText : global::Com.Autonavi.Amap.Mapcore.Interfaces.IOverlayImage {
		
		/// <summary>
		/// Read-only horizontal alignment; it is written only as the first argument of SetAlign.
		/// </summary>
		int AlignX {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IText']/method[@name='getAlignX' and count(parameter)=0]"
			[Register ("getAlignX", "()I", "GetGetAlignXHandler:Com.Autonavi.Amap.Mapcore.Interfaces.ITextInvoker, Shared.Droid.QualaZo")] get;
		}
		
		/// <summary>
		/// Read-only vertical alignment; it is written only as the second argument of SetAlign.
		/// </summary>
		int AlignY {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IText']/method[@name='getAlignY' and count(parameter)=0]"
			[Register ("getAlignY", "()I", "GetGetAlignYHandler:Com.Autonavi.Amap.Mapcore.Interfaces.ITextInvoker, Shared.Droid.QualaZo")] get;
		}
		
		/// <summary>
		/// Raw Java int color exchanged through the descriptor "(I)V".
		/// </summary>
		int BackgroundColor {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IText']/method[@name='getBackgroundColor' and count(parameter)=0]"
			[Register ("getBackgroundColor", "()I", "GetGetBackgroundColorHandler:Com.Autonavi.Amap.Mapcore.Interfaces.ITextInvoker, Shared.Droid.QualaZo")] get;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IText']/method[@name='setBackgroundColor' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setBackgroundColor", "(I)V", "GetSetBackgroundColor_IHandler:Com.Autonavi.Amap.Mapcore.Interfaces.ITextInvoker, Shared.Droid.QualaZo")] set;
		}
		
		/// <summary>
		/// Raw Java int color for the text, handled the same way as BackgroundColor.
		/// </summary>
		int FontColor {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IText']/method[@name='getFontColor' and count(parameter)=0]"
			[Register ("getFontColor", "()I", "GetGetFontColorHandler:Com.Autonavi.Amap.Mapcore.Interfaces.ITextInvoker, Shared.Droid.QualaZo")] get;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IText']/method[@name='setFontColor' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setFontColor", "(I)V", "GetSetFontColor_IHandler:Com.Autonavi.Amap.Mapcore.Interfaces.ITextInvoker, Shared.Droid.QualaZo")] set;
		}
		
		/// <summary>
		/// Int font size passed through unchanged to Java.
		/// </summary>
		int FontSize {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IText']/method[@name='getFontSize' and count(parameter)=0]"
			[Register ("getFontSize", "()I", "GetGetFontSizeHandler:Com.Autonavi.Amap.Mapcore.Interfaces.ITextInvoker, Shared.Droid.QualaZo")] get;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IText']/method[@name='setFontSize' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setFontSize", "(I)V", "GetSetFontSize_IHandler:Com.Autonavi.Amap.Mapcore.Interfaces.ITextInvoker, Shared.Droid.QualaZo")] set;
		}
		
		/// <summary>
		/// Converted between a managed string and java.lang.String on each get and set.
		/// </summary>
		string Text {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IText']/method[@name='getText' and count(parameter)=0]"
			[Register ("getText", "()Ljava/lang/String;", "GetGetTextHandler:Com.Autonavi.Amap.Mapcore.Interfaces.ITextInvoker, Shared.Droid.QualaZo")] get;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IText']/method[@name='setText' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setText", "(Ljava/lang/String;)V", "GetSetText_Ljava_lang_String_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.ITextInvoker, Shared.Droid.QualaZo")] set;
		}
		
		/// <summary>
		/// Exchanged as an android.graphics.Typeface peer object.
		/// </summary>
		global::Android.Graphics.Typeface Typeface {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IText']/method[@name='getTypeface' and count(parameter)=0]"
			[Register ("getTypeface", "()Landroid/graphics/Typeface;", "GetGetTypefaceHandler:Com.Autonavi.Amap.Mapcore.Interfaces.ITextInvoker, Shared.Droid.QualaZo")] get;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IText']/method[@name='setTypeface' and count(parameter)=1 and parameter[1][@type='android.graphics.Typeface']]"
			[Register ("setTypeface", "(Landroid/graphics/Typeface;)V", "GetSetTypeface_Landroid_graphics_Typeface_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.ITextInvoker, Shared.Droid.QualaZo")] set;
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IText']/method[@name='setAlign' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("setAlign", "(II)V", "GetSetAlign_IIHandler:Com.Autonavi.Amap.Mapcore.Interfaces.ITextInvoker, Shared.Droid.QualaZo")]
		void SetAlign (int p0, int p1);

	}
}
