/*
 * Declares for C# a Java model object on the map that carries an id, a position, a rotation, title
 * and snippet text, visibility and an attached object of any Java type. It also offers animation,
 * zoom-limit and fixed-length controls. Unlike IArc, ICircle, IGroundOverlay and IHeatMapLayer, it
 * does not extend IOverlay, so everything it offers is declared here. Every property except Id
 * pairs a registered Java getter with a setter. Remove and StartAnimation return a Java boolean,
 * as their "()Z" signatures show, and the other methods return void. The Java interface is named
 * IglModel, while the C# name adds a leading I. The type-level Register attribute ties the two
 * names together.
 */
using Android.Runtime;
using Com.Amap.Api.Maps.Model.Animation;
using Com.Amap.Api.Maps.Model;
using Com.Autonavi.Amap.Mapcore;
using Java.Interop;
using System;

namespace Com.Autonavi.Amap.Mapcore.Interfaces
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IglModel']"
    [Register("com/autonavi/amap/mapcore/interfaces/IglModel", "", "Com.Autonavi.Amap.Mapcore.Interfaces.IIglModelInvoker")]
    public partial interface IIglModel : IJavaObject, IDisposable, global::Java.Interop.IJavaPeerable
    {

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IglModel']/method[@name='getId' and count(parameter)=0]"
        string Id
        {
            // Id has only a getter ("()Ljava/lang/String;"), so it cannot be assigned from C#; the
            // Java String arrives as a C# string.
            [Register("getId", "()Ljava/lang/String;", "GetGetIdHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IIglModelInvoker, Shared.Droid.QualaZo")]
            get;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IglModel']/method[@name='getObject' and count(parameter)=0]"
        Java.Lang.Object Object
        {
            // Returns java.lang.Object, seen in C# as Java.Lang.Object, so any Java object may be
            // held here and callers must cast it to the type they expect.
            [Register("getObject", "()Ljava/lang/Object;", "GetGetObjectHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IIglModelInvoker, Shared.Droid.QualaZo")]
            get;
            // Signature "(Ljava/lang/Object;)V": only a Java.Lang.Object or a type derived from it
            // compiles here, so a plain C# object cannot be passed directly.
            [Register("setObject", "(Ljava/lang/Object;)V", "GetSetObject_Ljava_lang_Object_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.IIglModelInvoker, Shared.Droid.QualaZo")]
            set;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IglModel']/method[@name='getPosition' and count(parameter)=0]"
        Com.Amap.Api.Maps.Model.LatLng Position
        {
            // Signature "()Lcom/amap/api/maps/model/LatLng;": no arguments, one LatLng returned.
            [Register("getPosition", "()Lcom/amap/api/maps/model/LatLng;", "GetGetPositionHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IIglModelInvoker, Shared.Droid.QualaZo")]
            get;
            // Signature "(Lcom/amap/api/maps/model/LatLng;)V": one LatLng in, nothing returned.
            [Register("setPosition", "(Lcom/amap/api/maps/model/LatLng;)V", "GetSetPosition_Lcom_amap_api_maps_model_LatLng_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.IIglModelInvoker, Shared.Droid.QualaZo")]
            set;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IglModel']/method[@name='getRotateAngle' and count(parameter)=0]"
        float RotateAngle
        {
            // Signature "()F": the rotation crosses as a Java float, matching C# float.
            [Register("getRotateAngle", "()F", "GetGetRotateAngleHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IIglModelInvoker, Shared.Droid.QualaZo")]
            get;
            // Signature "(F)V": one float in; no angle range is declared here.
            [Register("setRotateAngle", "(F)V", "GetSetRotateAngle_FHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IIglModelInvoker, Shared.Droid.QualaZo")]
            set;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IglModel']/method[@name='getSnippet' and count(parameter)=0]"
        string Snippet
        {
            // Signature "()Ljava/lang/String;": the Java String arrives as a C# string.
            [Register("getSnippet", "()Ljava/lang/String;", "GetGetSnippetHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IIglModelInvoker, Shared.Droid.QualaZo")]
            get;
            // Signature "(Ljava/lang/String;)V": one string in, nothing returned.
            [Register("setSnippet", "(Ljava/lang/String;)V", "GetSetSnippet_Ljava_lang_String_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.IIglModelInvoker, Shared.Droid.QualaZo")]
            set;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IglModel']/method[@name='getTitle' and count(parameter)=0]"
        string Title
        {
            // Signature "()Ljava/lang/String;", mapped to a C# string.
            [Register("getTitle", "()Ljava/lang/String;", "GetGetTitleHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IIglModelInvoker, Shared.Droid.QualaZo")]
            get;
            // Signature "(Ljava/lang/String;)V"; no null or length check is declared here.
            [Register("setTitle", "(Ljava/lang/String;)V", "GetSetTitle_Ljava_lang_String_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.IIglModelInvoker, Shared.Droid.QualaZo")]
            set;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IglModel']/method[@name='isVisible' and count(parameter)=0]"
        bool Visible
        {
            // The Java getter is isVisible with signature "()Z", a boolean; the C# property drops
            // the is prefix and keeps only Visible.
            [Register("isVisible", "()Z", "GetIsVisibleHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IIglModelInvoker, Shared.Droid.QualaZo")]
            get;
            // Signature "(Z)V": one boolean in, nothing returned.
            [Register("setVisible", "(Z)V", "GetSetVisible_ZHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IIglModelInvoker, Shared.Droid.QualaZo")]
            set;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IglModel']/method[@name='destroy' and count(parameter)=0]"
        [Register("destroy", "()V", "GetDestroyHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IIglModelInvoker, Shared.Droid.QualaZo")]
        void Destroy();

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IglModel']/method[@name='remove' and count(parameter)=0]"
        [Register("remove", "()Z", "GetRemoveHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IIglModelInvoker, Shared.Droid.QualaZo")]
        bool Remove();

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IglModel']/method[@name='setAnimation' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.animation.Animation']]"
        [Register("setAnimation", "(Lcom/amap/api/maps/model/animation/Animation;)V", "GetSetAnimation_Lcom_amap_api_maps_model_animation_Animation_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.IIglModelInvoker, Shared.Droid.QualaZo")]
        void SetAnimation(global::Com.Amap.Api.Maps.Model.Animation.Animation p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IglModel']/method[@name='setGeoPoint' and count(parameter)=1 and parameter[1][@type='com.autonavi.amap.mapcore.IPoint']]"
        [Register("setGeoPoint", "(Lcom/autonavi/amap/mapcore/IPoint;)V", "GetSetGeoPoint_Lcom_autonavi_amap_mapcore_IPoint_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.IIglModelInvoker, Shared.Droid.QualaZo")]
        void SetGeoPoint(global::Com.Autonavi.Amap.Mapcore.IPoint p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IglModel']/method[@name='setModelFixedLength' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register("setModelFixedLength", "(I)V", "GetSetModelFixedLength_IHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IIglModelInvoker, Shared.Droid.QualaZo")]
        void SetModelFixedLength(int p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IglModel']/method[@name='setZoomLimit' and count(parameter)=1 and parameter[1][@type='float']]"
        [Register("setZoomLimit", "(F)V", "GetSetZoomLimit_FHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IIglModelInvoker, Shared.Droid.QualaZo")]
        void SetZoomLimit(float p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IglModel']/method[@name='showInfoWindow' and count(parameter)=0]"
        [Register("showInfoWindow", "()V", "GetShowInfoWindowHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IIglModelInvoker, Shared.Droid.QualaZo")]
        void ShowInfoWindow();

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IglModel']/method[@name='startAnimation' and count(parameter)=0]"
        [Register("startAnimation", "()Z", "GetStartAnimationHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IIglModelInvoker, Shared.Droid.QualaZo")]
        bool StartAnimation();
    }
}
