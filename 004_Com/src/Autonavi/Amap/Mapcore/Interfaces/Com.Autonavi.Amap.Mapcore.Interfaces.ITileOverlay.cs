using System;
using Android.Runtime;

namespace Com.Autonavi.Amap.Mapcore.Interfaces
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='ITileOverlay']"
	[Register ("com/autonavi/amap/mapcore/interfaces/ITileOverlay", "", "Com.Autonavi.Amap.Mapcore.Interfaces.ITileOverlayInvoker")]
	public interface ITileOverlay : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable {
		
		/// <summary>
		/// Read-only identifier returned from the Java getId; it cannot be assigned from managed
		/// code.
		/// </summary>
		string Id {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='ITileOverlay']/method[@name='getId' and count(parameter)=0]"
			[Register ("getId", "()Ljava/lang/String;", "GetGetIdHandler:Com.Autonavi.Amap.Mapcore.Interfaces.ITileOverlayInvoker, Shared.Droid.QualaZo")] get;
		}
		
		/// <summary>
		/// Java bean pair isVisible and setVisible, exposed as a single bool property.
		/// </summary>
		bool Visible {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='ITileOverlay']/method[@name='isVisible' and count(parameter)=0]"
			[Register ("isVisible", "()Z", "GetIsVisibleHandler:Com.Autonavi.Amap.Mapcore.Interfaces.ITileOverlayInvoker, Shared.Droid.QualaZo")] get;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='ITileOverlay']/method[@name='setVisible' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setVisible", "(Z)V", "GetSetVisible_ZHandler:Com.Autonavi.Amap.Mapcore.Interfaces.ITileOverlayInvoker, Shared.Droid.QualaZo")] set;
		}
		
		/// <summary>
		/// Float z-order read and written as a Java float.
		/// </summary>
		float ZIndex {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='ITileOverlay']/method[@name='getZIndex' and count(parameter)=0]"
			[Register ("getZIndex", "()F", "GetGetZIndexHandler:Com.Autonavi.Amap.Mapcore.Interfaces.ITileOverlayInvoker, Shared.Droid.QualaZo")] get;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='ITileOverlay']/method[@name='setZIndex' and count(parameter)=1 and parameter[1][@type='float']]"
			[Register ("setZIndex", "(F)V", "GetSetZIndex_FHandler:Com.Autonavi.Amap.Mapcore.Interfaces.ITileOverlayInvoker, Shared.Droid.QualaZo")] set;
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='ITileOverlay']/method[@name='clearTileCache' and count(parameter)=0]"
		[Register ("clearTileCache", "()V", "GetClearTileCacheHandler:Com.Autonavi.Amap.Mapcore.Interfaces.ITileOverlayInvoker, Shared.Droid.QualaZo")]
		void ClearTileCache ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='ITileOverlay']/method[@name='destroy' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("destroy", "(Z)V", "GetDestroy_ZHandler:Com.Autonavi.Amap.Mapcore.Interfaces.ITileOverlayInvoker, Shared.Droid.QualaZo")]
		void Destroy (bool p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='ITileOverlay']/method[@name='equalsRemote' and count(parameter)=1 and parameter[1][@type='com.autonavi.amap.mapcore.interfaces.ITileOverlay']]"
		[Register ("equalsRemote", "(Lcom/autonavi/amap/mapcore/interfaces/ITileOverlay;)Z", "GetEqualsRemote_Lcom_autonavi_amap_mapcore_interfaces_ITileOverlay_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.ITileOverlayInvoker, Shared.Droid.QualaZo")]
		bool EqualsRemote (global::Com.Autonavi.Amap.Mapcore.Interfaces.ITileOverlay p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='ITileOverlay']/method[@name='hashCodeRemote' and count(parameter)=0]"
		[Register ("hashCodeRemote", "()I", "GetHashCodeRemoteHandler:Com.Autonavi.Amap.Mapcore.Interfaces.ITileOverlayInvoker, Shared.Droid.QualaZo")]
		int HashCodeRemote ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='ITileOverlay']/method[@name='remove' and count(parameter)=0]"
		[Register ("remove", "()V", "GetRemoveHandler:Com.Autonavi.Amap.Mapcore.Interfaces.ITileOverlayInvoker, Shared.Droid.QualaZo")]
		void Remove ();

	}
}
