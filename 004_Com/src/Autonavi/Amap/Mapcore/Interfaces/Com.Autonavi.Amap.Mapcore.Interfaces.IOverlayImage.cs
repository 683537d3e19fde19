using System;
using Android.Runtime;

namespace Com.Autonavi.Amap.Mapcore.Interfaces
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IOverlayImage']"
	[Register ("com/autonavi/amap/mapcore/interfaces/IOverlayImage", "", "Com.Autonavi.Amap.Mapcore.Interfaces.IOverlayImageInvoker")]
	public interface IOverlayImage : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable {
		
		/// <summary>
		/// The Register attribute ties this getter to the Java method getAnchorU with JNI signature
		/// "()F"; renaming the Java side or changing the return type breaks the binding at runtime,
		/// not at compile time. There is no setter here, so anchors can only be changed together
		/// through SetAnchor.
		/// </summary>
		float AnchorU {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IOverlayImage']/method[@name='getAnchorU' and count(parameter)=0]"
			[Register ("getAnchorU", "()F", "GetGetAnchorUHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IOverlayImageInvoker, Shared.Droid.QualaZo")] get;
		}
		
		/// <summary>
		/// Read-only for the same reason as AnchorU; the vertical anchor is written only as the
		/// second argument of SetAnchor.
		/// </summary>
		float AnchorV {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IOverlayImage']/method[@name='getAnchorV' and count(parameter)=0]"
			[Register ("getAnchorV", "()F", "GetGetAnchorVHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IOverlayImageInvoker, Shared.Droid.QualaZo")] get;
		}
		
		/// <summary>
		/// Read-only identifier returned from the Java getId as a managed string; the binding gives
		/// no way to assign it from managed code.
		/// </summary>
		string Id {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IOverlayImage']/method[@name='getId' and count(parameter)=0]"
			[Register ("getId", "()Ljava/lang/String;", "GetGetIdHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IOverlayImageInvoker, Shared.Droid.QualaZo")] get;
		}
		
		/// <summary>
		/// Carries an arbitrary Java object, so any managed value stored here must derive from
		/// Java.Lang.Object to cross the JNI boundary.
		/// </summary>
		global::Java.Lang.Object Object {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IOverlayImage']/method[@name='getObject' and count(parameter)=0]"
			[Register ("getObject", "()Ljava/lang/Object;", "GetGetObjectHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IOverlayImageInvoker, Shared.Droid.QualaZo")] get;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IOverlayImage']/method[@name='setObject' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
			[Register ("setObject", "(Ljava/lang/Object;)V", "GetSetObject_Ljava_lang_Object_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.IOverlayImageInvoker, Shared.Droid.QualaZo")] set;
		}
		
		/// <summary>
		/// Both accessors marshal a LatLng peer across JNI; the setter's descriptor expects exactly
		/// com/amap/api/maps/model/LatLng.
		/// </summary>
		global::Com.Amap.Api.Maps.Model.LatLng Position {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IOverlayImage']/method[@name='getPosition' and count(parameter)=0]"
			[Register ("getPosition", "()Lcom/amap/api/maps/model/LatLng;", "GetGetPositionHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IOverlayImageInvoker, Shared.Droid.QualaZo")] get;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IOverlayImage']/method[@name='setPosition' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.LatLng']]"
			[Register ("setPosition", "(Lcom/amap/api/maps/model/LatLng;)V", "GetSetPosition_Lcom_amap_api_maps_model_LatLng_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.IOverlayImageInvoker, Shared.Droid.QualaZo")] set;
		}
		
		/// <summary>
		/// Float angle passed through unchanged with descriptor "(F)V"; the binding itself applies
		/// no range check or normalisation.
		/// </summary>
		float RotateAngle {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IOverlayImage']/method[@name='getRotateAngle' and count(parameter)=0]"
			[Register ("getRotateAngle", "()F", "GetGetRotateAngleHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IOverlayImageInvoker, Shared.Droid.QualaZo")] get;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IOverlayImage']/method[@name='setRotateAngle' and count(parameter)=1 and parameter[1][@type='float']]"
			[Register ("setRotateAngle", "(F)V", "GetSetRotateAngle_FHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IOverlayImageInvoker, Shared.Droid.QualaZo")] set;
		}
		
		/// <summary>
		/// Maps to the Java bean pair isVisible and setVisible, which is why the managed name drops
		/// the "is" prefix.
		/// </summary>
		bool Visible {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IOverlayImage']/method[@name='isVisible' and count(parameter)=0]"
			[Register ("isVisible", "()Z", "GetIsVisibleHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IOverlayImageInvoker, Shared.Droid.QualaZo")] get;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IOverlayImage']/method[@name='setVisible' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setVisible", "(Z)V", "GetSetVisible_ZHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IOverlayImageInvoker, Shared.Droid.QualaZo")] set;
		}
		
		/// <summary>
		/// Float z-order, read and written as a Java float; this interface does not state which
		/// direction draws on top.
		/// </summary>
		float ZIndex {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IOverlayImage']/method[@name='getZIndex' and count(parameter)=0]"
			[Register ("getZIndex", "()F", "GetGetZIndexHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IOverlayImageInvoker, Shared.Droid.QualaZo")] get;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IOverlayImage']/method[@name='setZIndex' and count(parameter)=1 and parameter[1][@type='float']]"
			[Register ("setZIndex", "(F)V", "GetSetZIndex_FHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IOverlayImageInvoker, Shared.Droid.QualaZo")] set;
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IOverlayImage']/method[@name='destroy' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("destroy", "(Z)V", "GetDestroy_ZHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IOverlayImageInvoker, Shared.Droid.QualaZo")]
		void Destroy (bool p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IOverlayImage']/method[@name='equalsRemote' and count(parameter)=1 and parameter[1][@type='com.autonavi.amap.mapcore.interfaces.IOverlayImage']]"
		[Register ("equalsRemote", "(Lcom/autonavi/amap/mapcore/interfaces/IOverlayImage;)Z", "GetEqualsRemote_Lcom_autonavi_amap_mapcore_interfaces_IOverlayImage_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.IOverlayImageInvoker, Shared.Droid.QualaZo")]
		bool EqualsRemote (global::Com.Autonavi.Amap.Mapcore.Interfaces.IOverlayImage p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IOverlayImage']/method[@name='hashCodeRemote' and count(parameter)=0]"
		[Register ("hashCodeRemote", "()I", "GetHashCodeRemoteHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IOverlayImageInvoker, Shared.Droid.QualaZo")]
		int HashCodeRemote ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IOverlayImage']/method[@name='remove' and count(parameter)=0]"
		[Register ("remove", "()Z", "GetRemoveHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IOverlayImageInvoker, Shared.Droid.QualaZo")]
		bool Remove ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IOverlayImage']/method[@name='setAnchor' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='float']]"
		[Register ("setAnchor", "(FF)V", "GetSetAnchor_FFHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IOverlayImageInvoker, Shared.Droid.QualaZo")]
		void SetAnchor (float p0, float p1);

	}
}
