/*
 * Declares C# binding interfaces that let .NET code work with Java interfaces from the
 * com.autonavi and com.amap packages: map state, a building overlay, route, share and weather
 * searches, an upload callback and trace listeners. Each interface extends IJavaObject,
 * IDisposable and IJavaPeerable, and a Register attribute ties it to its Java type name and to an
 * invoker type. Each member's Register gives the Java method name, its JNI descriptor and a
 * connector naming a static handler on that invoker in assembly Shared.Droid.QualaZo. The code
 * declares contracts only and holds no state, and this using lets every attribute write Register
 * unqualified.
 */
using Android.Runtime;

namespace Com.Autonavi.Amap.Api.Mapcore {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.autonavi.amap.api.mapcore']/interface[@name='IGLMapState']"
	[Register ("com/autonavi/amap/api/mapcore/IGLMapState", "", "Com.Autonavi.Amap.Api.Mapcore.IGLMapStateInvoker")]
	public interface IGLMapState : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.api.mapcore']/interface[@name='IGLMapState']/method[@name='getCameraDegree' and count(parameter)=0]"
		float CameraDegree {
			// Each accessor is registered on its own because Java exposes the getter and setter as
			// two separate methods. "()F" means no arguments and a float result. The connector
			// names a static handler on the invoker type in assembly Shared.Droid.QualaZo, so
			// renaming that type or assembly breaks the lookup.
			[Register ("getCameraDegree", "()F", "GetGetCameraDegreeHandler:Com.Autonavi.Amap.Api.Mapcore.IGLMapStateInvoker, Shared.Droid.QualaZo")]
			get;
			// setCameraDegree's descriptor "(F)V" takes one float and returns void, and the value
			// assigned to CameraDegree in C# is that float. Its handler name differs from the
			// getter's by the "Set" prefix and the "_F" suffix, which encodes the float parameter,
			// so the two accessors of one property keep separate handlers. The Java name and
			// descriptor must match the Java interface exactly, because the method is looked up by
			// name plus signature. The compiler does not check any of these strings, so a typo
			// builds cleanly and fails only when the method is resolved at run time.
			[Register ("setCameraDegree", "(F)V", "GetSetCameraDegree_FHandler:Com.Autonavi.Amap.Api.Mapcore.IGLMapStateInvoker, Shared.Droid.QualaZo")]
			set;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.api.mapcore']/interface[@name='IGLMapState']/method[@name='getMapAngle' and count(parameter)=0]"
		float MapAngle {
			// MapAngle follows the same getter shape as CameraDegree: Java getMapAngle, no
			// arguments, a float result. The C# property name drops the "get" and "set" prefixes
			// that the two Java methods carry, so searching the Java API for "MapAngle" alone will
			// not find them, and the Register strings are the only link between the two spellings.
			// The interface declares no body, so it checks nothing about the angle it passes. Any
			// range, wrapping or validity rule for the value belongs to whatever implements
			// IGLMapState, not to this declaration.
			[Register ("getMapAngle", "()F", "GetGetMapAngleHandler:Com.Autonavi.Amap.Api.Mapcore.IGLMapStateInvoker, Shared.Droid.QualaZo")]
			get;
			// setMapAngle's "(F)V" descriptor and "_F" handler suffix mirror setCameraDegree.
			// Because both accessors of MapAngle are declared, every C# class implementing
			// IGLMapState must supply a getter and a setter. Removing either accessor here would
			// change the contract for all implementers and callers at once, and code that assigns
			// MapAngle would stop compiling. A C# float is 32 bits like the Java float in the
			// descriptor, so the value crosses without widening or narrowing in either direction.
			[Register ("setMapAngle", "(F)V", "GetSetMapAngle_FHandler:Com.Autonavi.Amap.Api.Mapcore.IGLMapStateInvoker, Shared.Droid.QualaZo")]
			set;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.api.mapcore']/interface[@name='IGLMapState']/method[@name='getMapGeoCenter' and count(parameter)=1 and parameter[1][@type='com.autonavi.amap.mapcore.IPoint']]"
		[Register ("getMapGeoCenter", "(Lcom/autonavi/amap/mapcore/IPoint;)V", "GetGetMapGeoCenter_Lcom_autonavi_amap_mapcore_IPoint_Handler:Com.Autonavi.Amap.Api.Mapcore.IGLMapStateInvoker, Shared.Droid.QualaZo")]
		void GetMapGeoCenter (global::Com.Autonavi.Amap.Mapcore.IPoint p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.api.mapcore']/interface[@name='IGLMapState']/method[@name='getMapGeoCenter' and count(parameter)=0]"
		global::Android.Graphics.Point MapGeoCenter {
			// This get-only property and the GetMapGeoCenter method above bind two Java overloads
			// that share the name getMapGeoCenter. The descriptors tell them apart: this one takes
			// no arguments and returns an android.graphics.Point, while the other takes an IPoint
			// and returns void, so any center it yields has to come back through that argument.
			// Their handler names differ as well, one plain and one with the IPoint type appended.
			// No setter is registered, because the Java setter, setMapGeoCenter, takes two ints,
			// which a property setter's single value cannot carry; it is bound as the
			// SetMapGeoCenter method.
			[Register ("getMapGeoCenter", "()Landroid/graphics/Point;", "GetGetMapGeoCenterHandler:Com.Autonavi.Amap.Api.Mapcore.IGLMapStateInvoker, Shared.Droid.QualaZo")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.api.mapcore']/interface[@name='IGLMapState']/method[@name='getMapZoomer' and count(parameter)=0]"
		float MapZoomer {
			// MapZoomer binds getMapZoomer with the same "()F" descriptor as CameraDegree and
			// MapAngle. Because these three float getters share one descriptor, only the Java
			// method name tells them apart when the runtime looks a method up. Swapping two of the
			// names would still compile and still resolve, yet it would read the wrong Java value
			// with no error anywhere, so a change to any of these getter names should be checked
			// against the Java interface. The handler name keeps the Java spelling after "Get",
			// giving GetGetMapZoomerHandler.
			[Register ("getMapZoomer", "()F", "GetGetMapZoomerHandler:Com.Autonavi.Amap.Api.Mapcore.IGLMapStateInvoker, Shared.Droid.QualaZo")]
			get;
			// setMapZoomer takes a single float, as "(F)V" shows, and its handler follows the
			// pattern used by every float setter here: "Get", then the Java name, then "_F", then
			// "Handler". A C# float and the Java float in the descriptor are both 32-bit, so the
			// value is passed as is. The interface itself places no bounds on the zoom value;
			// whatever limits apply live in the implementation. Renaming the handler means
			// renaming the matching static method on IGLMapStateInvoker too, since the connector
			// finds it by this exact string.
			[Register ("setMapZoomer", "(F)V", "GetSetMapZoomer_FHandler:Com.Autonavi.Amap.Api.Mapcore.IGLMapStateInvoker, Shared.Droid.QualaZo")]
			set;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.api.mapcore']/interface[@name='IGLMapState']/method[@name='recalculate' and count(parameter)=0]"
		[Register ("recalculate", "()V", "GetRecalculateHandler:Com.Autonavi.Amap.Api.Mapcore.IGLMapStateInvoker, Shared.Droid.QualaZo")]
		void Recalculate ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.api.mapcore']/interface[@name='IGLMapState']/method[@name='recycle' and count(parameter)=0]"
		[Register ("recycle", "()V", "GetRecycleHandler:Com.Autonavi.Amap.Api.Mapcore.IGLMapStateInvoker, Shared.Droid.QualaZo")]
		void Recycle ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.api.mapcore']/interface[@name='IGLMapState']/method[@name='screenToP20Point' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='android.graphics.Point']]"
		[Register ("screenToP20Point", "(IILandroid/graphics/Point;)V", "GetScreenToP20Point_IILandroid_graphics_Point_Handler:Com.Autonavi.Amap.Api.Mapcore.IGLMapStateInvoker, Shared.Droid.QualaZo")]
		void ScreenToP20Point (int p0, int p1, global::Android.Graphics.Point p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.api.mapcore']/interface[@name='IGLMapState']/method[@name='setMapGeoCenter' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("setMapGeoCenter", "(II)V", "GetSetMapGeoCenter_IIHandler:Com.Autonavi.Amap.Api.Mapcore.IGLMapStateInvoker, Shared.Droid.QualaZo")]
		void SetMapGeoCenter (int p0, int p1);

	}
}

namespace Com.Autonavi.Amap.Api.Mapcore.Overlays {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.autonavi.amap.api.mapcore.overlays']/interface[@name='IBuildingDelegate']"
	[Register ("com/autonavi/amap/api/mapcore/overlays/IBuildingDelegate", "", "Com.Autonavi.Amap.Api.Mapcore.Overlays.IBuildingDelegateInvoker")]
	public interface IBuildingDelegate : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.api.mapcore.overlays']/interface[@name='IBuildingDelegate']/method[@name='destroy' and count(parameter)=0]"
		[Register ("destroy", "()V", "GetDestroyHandler:Com.Autonavi.Amap.Api.Mapcore.Overlays.IBuildingDelegateInvoker, Shared.Droid.QualaZo")]
		void Destroy ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.api.mapcore.overlays']/interface[@name='IBuildingDelegate']/method[@name='getCustomOptions' and count(parameter)=0]"
		System.Collections.Generic.IList<global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions> CustomOptions {
			// getCustomOptions returns a raw java.util.List in its descriptor, because Java
			// generics are erased and JNI signatures carry no element type. The element type
			// BuildingOverlayOptions is stated only by this C# declaration. If that element type
			// were changed, the descriptor would still match and the lookup would still succeed,
			// so a wrong element type would not surface when the method is resolved. The property
			// type is IList, which gives callers indexed access and a count, and its elements are
			// typed by this declaration alone.
			[Register ("getCustomOptions", "()Ljava/util/List;", "GetGetCustomOptionsHandler:Com.Autonavi.Amap.Api.Mapcore.Overlays.IBuildingDelegateInvoker, Shared.Droid.QualaZo")]
			get;
			// setCustomOptions takes that same raw List and returns void. In the handler name the
			// descriptor's slashes and trailing semicolon become underscores, giving
			// "_Ljava_util_List_"; this is how the connectors in this file spell every object
			// parameter, for example "_Lcom_autonavi_amap_mapcore_IPoint_" on GetMapGeoCenter. The
			// string must name a static method that exists on IBuildingDelegateInvoker with
			// exactly this spelling. A C# implementer of IBuildingDelegate receives the assigned
			// list through the ordinary set accessor.
			[Register ("setCustomOptions", "(Ljava/util/List;)V", "GetSetCustomOptions_Ljava_util_List_Handler:Com.Autonavi.Amap.Api.Mapcore.Overlays.IBuildingDelegateInvoker, Shared.Droid.QualaZo")]
			set;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.api.mapcore.overlays']/interface[@name='IBuildingDelegate']/method[@name='getDefaultOptions' and count(parameter)=0]"
		global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions DefaultOptions {
			// getDefaultOptions returns a single BuildingOverlayOptions rather than a list, with
			// the descriptor naming the class by its full path com/amap/api/maps/model. That
			// package differs from the com.autonavi package that declares IBuildingDelegate, and
			// the global:: qualified C# type mirrors the Java path segment by segment. Moving
			// either the Java class or the C# type to another package therefore changes this
			// descriptor, both handler names and the property type together; changing only one of
			// them leaves the others pointing at a type that no longer exists there.
			[Register ("getDefaultOptions", "()Lcom/amap/api/maps/model/BuildingOverlayOptions;", "GetGetDefaultOptionsHandler:Com.Autonavi.Amap.Api.Mapcore.Overlays.IBuildingDelegateInvoker, Shared.Droid.QualaZo")]
			get;
			// setDefaultOptions takes one BuildingOverlayOptions and returns void, and its handler
			// name appends the class's descriptor with slashes turned into underscores.
			// DefaultOptions holds one options object while CustomOptions holds a list of them,
			// and each is read and written through its own pair of Java methods. The interface
			// declares no storage of its own, so every read and every write of either property
			// crosses to the implementation rather than to a C# field.
			[Register ("setDefaultOptions", "(Lcom/amap/api/maps/model/BuildingOverlayOptions;)V", "GetSetDefaultOptions_Lcom_amap_api_maps_model_BuildingOverlayOptions_Handler:Com.Autonavi.Amap.Api.Mapcore.Overlays.IBuildingDelegateInvoker, Shared.Droid.QualaZo")]
			set;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.api.mapcore.overlays']/interface[@name='IBuildingDelegate']/method[@name='getId' and count(parameter)=0]"
		string Id {
			// getId returns a java.lang.String, which the binding exposes as a C# string. Only a
			// getter is registered, so Id is read-only through this interface: code that assigns
			// it will not compile, and a C# implementer supplies only the get accessor. The
			// descriptor "()Ljava/lang/String;" shows that no argument is passed in, so the Id
			// comes entirely from the object itself.
			[Register ("getId", "()Ljava/lang/String;", "GetGetIdHandler:Com.Autonavi.Amap.Api.Mapcore.Overlays.IBuildingDelegateInvoker, Shared.Droid.QualaZo")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.api.mapcore.overlays']/interface[@name='IBuildingDelegate']/method[@name='getZIndex' and count(parameter)=0]"
		float ZIndex {
			[Register ("getZIndex", "()F", "GetGetZIndexHandler:Com.Autonavi.Amap.Api.Mapcore.Overlays.IBuildingDelegateInvoker, Shared.Droid.QualaZo")]
			get;
			// setZIndex takes one float and returns void, and its "_F" suffix marks the float
			// parameter as in the other setters. Reading and writing go through two distinct Java
			// methods, and the interface declares no storage, so the C# property keeps no value of
			// its own. The pair is resolved separately, which means a mistake in one accessor's
			// strings can break writes while reads still work, or the other way round.
			[Register ("setZIndex", "(F)V", "GetSetZIndex_FHandler:Com.Autonavi.Amap.Api.Mapcore.Overlays.IBuildingDelegateInvoker, Shared.Droid.QualaZo")]
			set;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.api.mapcore.overlays']/interface[@name='IBuildingDelegate']/method[@name='isVisible' and count(parameter)=0]"
		bool Visible {
			// Java names this boolean getter isVisible rather than getVisible, and the binding
			// keeps that name both in the Java method string and in the handler,
			// GetIsVisibleHandler, while the C# property is simply Visible. The descriptor "()Z"
			// marks a boolean result, which the binding exposes as a C# bool. Searching the
			// invoker for a handler built from "getVisible" would find nothing, because the
			// connector is built from the Java name as written, not from the C# property name.
			[Register ("isVisible", "()Z", "GetIsVisibleHandler:Com.Autonavi.Amap.Api.Mapcore.Overlays.IBuildingDelegateInvoker, Shared.Droid.QualaZo")]
			get;
			// setVisible takes one boolean, "(Z)V", and its handler ends in "_Z" for that
			// parameter. Pairing isVisible with setVisible under one property works because each
			// accessor carries its own Register, so nothing requires the two Java names to share a
			// prefix. The C# bool assigned to Visible is the single argument passed, and, as
			// elsewhere in this interface, no value is cached on the C# side between a write and
			// the next read.
			[Register ("setVisible", "(Z)V", "GetSetVisible_ZHandler:Com.Autonavi.Amap.Api.Mapcore.Overlays.IBuildingDelegateInvoker, Shared.Droid.QualaZo")]
			set;
		}

	}
}

namespace Com.Amap.Api.Services.Nearby {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.amap.api.services.nearby']/interface[@name='UploadInfoCallback']"
	[Register ("com/amap/api/services/nearby/UploadInfoCallback", "", "Com.Amap.Api.Services.Nearby.IUploadInfoCallbackInvoker")]
	public interface IUploadInfoCallback : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.nearby']/interface[@name='UploadInfoCallback']/method[@name='OnUploadInfoCallback' and count(parameter)=0]"
		[Register ("OnUploadInfoCallback", "()Lcom/amap/api/services/nearby/UploadInfo;", "GetOnUploadInfoCallbackHandler:Com.Amap.Api.Services.Nearby.IUploadInfoCallbackInvoker, Shared.Droid.QualaZo")]
		global::Com.Amap.Api.Services.Nearby.UploadInfo OnUploadInfoCallback ();

	}
}

namespace Com.Amap.Api.Services.Interfaces {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IRouteSearch']"
	[Register ("com/amap/api/services/interfaces/IRouteSearch", "", "Com.Amap.Api.Services.Interfaces.IRouteSearchInvoker")]
	public interface IRouteSearch : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IRouteSearch']/method[@name='calculateBusRoute' and count(parameter)=1 and parameter[1][@type='com.amap.api.services.route.RouteSearch.BusRouteQuery']]"
		[Register ("calculateBusRoute", "(Lcom/amap/api/services/route/RouteSearch$BusRouteQuery;)Lcom/amap/api/services/route/BusRouteResult;", "GetCalculateBusRoute_Lcom_amap_api_services_route_RouteSearch_BusRouteQuery_Handler:Com.Amap.Api.Services.Interfaces.IRouteSearchInvoker, Shared.Droid.QualaZo")]
		global::Com.Amap.Api.Services.Route.BusRouteResult CalculateBusRoute (global::Com.Amap.Api.Services.Route.RouteSearch.BusRouteQuery p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IRouteSearch']/method[@name='calculateBusRouteAsyn' and count(parameter)=1 and parameter[1][@type='com.amap.api.services.route.RouteSearch.BusRouteQuery']]"
		[Register ("calculateBusRouteAsyn", "(Lcom/amap/api/services/route/RouteSearch$BusRouteQuery;)V", "GetCalculateBusRouteAsyn_Lcom_amap_api_services_route_RouteSearch_BusRouteQuery_Handler:Com.Amap.Api.Services.Interfaces.IRouteSearchInvoker, Shared.Droid.QualaZo")]
		void CalculateBusRouteAsyn (global::Com.Amap.Api.Services.Route.RouteSearch.BusRouteQuery p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IRouteSearch']/method[@name='calculateDrivePlan' and count(parameter)=1 and parameter[1][@type='com.amap.api.services.route.RouteSearch.DrivePlanQuery']]"
		[Register ("calculateDrivePlan", "(Lcom/amap/api/services/route/RouteSearch$DrivePlanQuery;)Lcom/amap/api/services/route/DriveRoutePlanResult;", "GetCalculateDrivePlan_Lcom_amap_api_services_route_RouteSearch_DrivePlanQuery_Handler:Com.Amap.Api.Services.Interfaces.IRouteSearchInvoker, Shared.Droid.QualaZo")]
		global::Com.Amap.Api.Services.Route.DriveRoutePlanResult CalculateDrivePlan (global::Com.Amap.Api.Services.Route.RouteSearch.DrivePlanQuery p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IRouteSearch']/method[@name='calculateDrivePlanAsyn' and count(parameter)=1 and parameter[1][@type='com.amap.api.services.route.RouteSearch.DrivePlanQuery']]"
		[Register ("calculateDrivePlanAsyn", "(Lcom/amap/api/services/route/RouteSearch$DrivePlanQuery;)V", "GetCalculateDrivePlanAsyn_Lcom_amap_api_services_route_RouteSearch_DrivePlanQuery_Handler:Com.Amap.Api.Services.Interfaces.IRouteSearchInvoker, Shared.Droid.QualaZo")]
		void CalculateDrivePlanAsyn (global::Com.Amap.Api.Services.Route.RouteSearch.DrivePlanQuery p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IRouteSearch']/method[@name='calculateDriveRoute' and count(parameter)=1 and parameter[1][@type='com.amap.api.services.route.RouteSearch.DriveRouteQuery']]"
		[Register ("calculateDriveRoute", "(Lcom/amap/api/services/route/RouteSearch$DriveRouteQuery;)Lcom/amap/api/services/route/DriveRouteResult;", "GetCalculateDriveRoute_Lcom_amap_api_services_route_RouteSearch_DriveRouteQuery_Handler:Com.Amap.Api.Services.Interfaces.IRouteSearchInvoker, Shared.Droid.QualaZo")]
		global::Com.Amap.Api.Services.Route.DriveRouteResult CalculateDriveRoute (global::Com.Amap.Api.Services.Route.RouteSearch.DriveRouteQuery p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IRouteSearch']/method[@name='calculateDriveRouteAsyn' and count(parameter)=1 and parameter[1][@type='com.amap.api.services.route.RouteSearch.DriveRouteQuery']]"
		[Register ("calculateDriveRouteAsyn", "(Lcom/amap/api/services/route/RouteSearch$DriveRouteQuery;)V", "GetCalculateDriveRouteAsyn_Lcom_amap_api_services_route_RouteSearch_DriveRouteQuery_Handler:Com.Amap.Api.Services.Interfaces.IRouteSearchInvoker, Shared.Droid.QualaZo")]
		void CalculateDriveRouteAsyn (global::Com.Amap.Api.Services.Route.RouteSearch.DriveRouteQuery p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IRouteSearch']/method[@name='calculateRideRoute' and count(parameter)=1 and parameter[1][@type='com.amap.api.services.route.RouteSearch.RideRouteQuery']]"
		[Register ("calculateRideRoute", "(Lcom/amap/api/services/route/RouteSearch$RideRouteQuery;)Lcom/amap/api/services/route/RideRouteResult;", "GetCalculateRideRoute_Lcom_amap_api_services_route_RouteSearch_RideRouteQuery_Handler:Com.Amap.Api.Services.Interfaces.IRouteSearchInvoker, Shared.Droid.QualaZo")]
		global::Com.Amap.Api.Services.Route.RideRouteResult CalculateRideRoute (global::Com.Amap.Api.Services.Route.RouteSearch.RideRouteQuery p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IRouteSearch']/method[@name='calculateRideRouteAsyn' and count(parameter)=1 and parameter[1][@type='com.amap.api.services.route.RouteSearch.RideRouteQuery']]"
		[Register ("calculateRideRouteAsyn", "(Lcom/amap/api/services/route/RouteSearch$RideRouteQuery;)V", "GetCalculateRideRouteAsyn_Lcom_amap_api_services_route_RouteSearch_RideRouteQuery_Handler:Com.Amap.Api.Services.Interfaces.IRouteSearchInvoker, Shared.Droid.QualaZo")]
		void CalculateRideRouteAsyn (global::Com.Amap.Api.Services.Route.RouteSearch.RideRouteQuery p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IRouteSearch']/method[@name='calculateTruckRoute' and count(parameter)=1 and parameter[1][@type='com.amap.api.services.route.RouteSearch.TruckRouteQuery']]"
		[Register ("calculateTruckRoute", "(Lcom/amap/api/services/route/RouteSearch$TruckRouteQuery;)Lcom/amap/api/services/route/TruckRouteRestult;", "GetCalculateTruckRoute_Lcom_amap_api_services_route_RouteSearch_TruckRouteQuery_Handler:Com.Amap.Api.Services.Interfaces.IRouteSearchInvoker, Shared.Droid.QualaZo")]
		global::Com.Amap.Api.Services.Route.TruckRouteRestult CalculateTruckRoute (global::Com.Amap.Api.Services.Route.RouteSearch.TruckRouteQuery p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IRouteSearch']/method[@name='calculateTruckRouteAsyn' and count(parameter)=1 and parameter[1][@type='com.amap.api.services.route.RouteSearch.TruckRouteQuery']]"
		[Register ("calculateTruckRouteAsyn", "(Lcom/amap/api/services/route/RouteSearch$TruckRouteQuery;)V", "GetCalculateTruckRouteAsyn_Lcom_amap_api_services_route_RouteSearch_TruckRouteQuery_Handler:Com.Amap.Api.Services.Interfaces.IRouteSearchInvoker, Shared.Droid.QualaZo")]
		void CalculateTruckRouteAsyn (global::Com.Amap.Api.Services.Route.RouteSearch.TruckRouteQuery p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IRouteSearch']/method[@name='calculateWalkRoute' and count(parameter)=1 and parameter[1][@type='com.amap.api.services.route.RouteSearch.WalkRouteQuery']]"
		[Register ("calculateWalkRoute", "(Lcom/amap/api/services/route/RouteSearch$WalkRouteQuery;)Lcom/amap/api/services/route/WalkRouteResult;", "GetCalculateWalkRoute_Lcom_amap_api_services_route_RouteSearch_WalkRouteQuery_Handler:Com.Amap.Api.Services.Interfaces.IRouteSearchInvoker, Shared.Droid.QualaZo")]
		global::Com.Amap.Api.Services.Route.WalkRouteResult CalculateWalkRoute (global::Com.Amap.Api.Services.Route.RouteSearch.WalkRouteQuery p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IRouteSearch']/method[@name='calculateWalkRouteAsyn' and count(parameter)=1 and parameter[1][@type='com.amap.api.services.route.RouteSearch.WalkRouteQuery']]"
		[Register ("calculateWalkRouteAsyn", "(Lcom/amap/api/services/route/RouteSearch$WalkRouteQuery;)V", "GetCalculateWalkRouteAsyn_Lcom_amap_api_services_route_RouteSearch_WalkRouteQuery_Handler:Com.Amap.Api.Services.Interfaces.IRouteSearchInvoker, Shared.Droid.QualaZo")]
		void CalculateWalkRouteAsyn (global::Com.Amap.Api.Services.Route.RouteSearch.WalkRouteQuery p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IRouteSearch']/method[@name='setOnRoutePlanSearchListener' and count(parameter)=1 and parameter[1][@type='com.amap.api.services.route.RouteSearch.OnRoutePlanSearchListener']]"
		[Register ("setOnRoutePlanSearchListener", "(Lcom/amap/api/services/route/RouteSearch$OnRoutePlanSearchListener;)V", "GetSetOnRoutePlanSearchListener_Lcom_amap_api_services_route_RouteSearch_OnRoutePlanSearchListener_Handler:Com.Amap.Api.Services.Interfaces.IRouteSearchInvoker, Shared.Droid.QualaZo")]
		void SetOnRoutePlanSearchListener (global::Com.Amap.Api.Services.Route.RouteSearch.IOnRoutePlanSearchListener p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IRouteSearch']/method[@name='setOnTruckRouteSearchListener' and count(parameter)=1 and parameter[1][@type='com.amap.api.services.route.RouteSearch.OnTruckRouteSearchListener']]"
		[Register ("setOnTruckRouteSearchListener", "(Lcom/amap/api/services/route/RouteSearch$OnTruckRouteSearchListener;)V", "GetSetOnTruckRouteSearchListener_Lcom_amap_api_services_route_RouteSearch_OnTruckRouteSearchListener_Handler:Com.Amap.Api.Services.Interfaces.IRouteSearchInvoker, Shared.Droid.QualaZo")]
		void SetOnTruckRouteSearchListener (global::Com.Amap.Api.Services.Route.RouteSearch.IOnTruckRouteSearchListener p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IRouteSearch']/method[@name='setRouteSearchListener' and count(parameter)=1 and parameter[1][@type='com.amap.api.services.route.RouteSearch.OnRouteSearchListener']]"
		[Register ("setRouteSearchListener", "(Lcom/amap/api/services/route/RouteSearch$OnRouteSearchListener;)V", "GetSetRouteSearchListener_Lcom_amap_api_services_route_RouteSearch_OnRouteSearchListener_Handler:Com.Amap.Api.Services.Interfaces.IRouteSearchInvoker, Shared.Droid.QualaZo")]
		void SetRouteSearchListener (global::Com.Amap.Api.Services.Route.RouteSearch.IOnRouteSearchListener p0);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IShareSearch']"
	[Register ("com/amap/api/services/interfaces/IShareSearch", "", "Com.Amap.Api.Services.Interfaces.IShareSearchInvoker")]
	public interface IShareSearch : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IShareSearch']/method[@name='searchBusRouteShareUrl' and count(parameter)=1 and parameter[1][@type='com.amap.api.services.share.ShareSearch.ShareBusRouteQuery']]"
		[Register ("searchBusRouteShareUrl", "(Lcom/amap/api/services/share/ShareSearch$ShareBusRouteQuery;)Ljava/lang/String;", "GetSearchBusRouteShareUrl_Lcom_amap_api_services_share_ShareSearch_ShareBusRouteQuery_Handler:Com.Amap.Api.Services.Interfaces.IShareSearchInvoker, Shared.Droid.QualaZo")]
		string SearchBusRouteShareUrl (global::Com.Amap.Api.Services.Share.ShareSearch.ShareBusRouteQuery p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IShareSearch']/method[@name='searchBusRouteShareUrlAsyn' and count(parameter)=1 and parameter[1][@type='com.amap.api.services.share.ShareSearch.ShareBusRouteQuery']]"
		[Register ("searchBusRouteShareUrlAsyn", "(Lcom/amap/api/services/share/ShareSearch$ShareBusRouteQuery;)V", "GetSearchBusRouteShareUrlAsyn_Lcom_amap_api_services_share_ShareSearch_ShareBusRouteQuery_Handler:Com.Amap.Api.Services.Interfaces.IShareSearchInvoker, Shared.Droid.QualaZo")]
		void SearchBusRouteShareUrlAsyn (global::Com.Amap.Api.Services.Share.ShareSearch.ShareBusRouteQuery p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IShareSearch']/method[@name='searchDrivingRouteShareUrl' and count(parameter)=1 and parameter[1][@type='com.amap.api.services.share.ShareSearch.ShareDrivingRouteQuery']]"
		[Register ("searchDrivingRouteShareUrl", "(Lcom/amap/api/services/share/ShareSearch$ShareDrivingRouteQuery;)Ljava/lang/String;", "GetSearchDrivingRouteShareUrl_Lcom_amap_api_services_share_ShareSearch_ShareDrivingRouteQuery_Handler:Com.Amap.Api.Services.Interfaces.IShareSearchInvoker, Shared.Droid.QualaZo")]
		string SearchDrivingRouteShareUrl (global::Com.Amap.Api.Services.Share.ShareSearch.ShareDrivingRouteQuery p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IShareSearch']/method[@name='searchDrivingRouteShareUrlAsyn' and count(parameter)=1 and parameter[1][@type='com.amap.api.services.share.ShareSearch.ShareDrivingRouteQuery']]"
		[Register ("searchDrivingRouteShareUrlAsyn", "(Lcom/amap/api/services/share/ShareSearch$ShareDrivingRouteQuery;)V", "GetSearchDrivingRouteShareUrlAsyn_Lcom_amap_api_services_share_ShareSearch_ShareDrivingRouteQuery_Handler:Com.Amap.Api.Services.Interfaces.IShareSearchInvoker, Shared.Droid.QualaZo")]
		void SearchDrivingRouteShareUrlAsyn (global::Com.Amap.Api.Services.Share.ShareSearch.ShareDrivingRouteQuery p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IShareSearch']/method[@name='searchLocationShareUrl' and count(parameter)=1 and parameter[1][@type='com.amap.api.services.core.LatLonSharePoint']]"
		[Register ("searchLocationShareUrl", "(Lcom/amap/api/services/core/LatLonSharePoint;)Ljava/lang/String;", "GetSearchLocationShareUrl_Lcom_amap_api_services_core_LatLonSharePoint_Handler:Com.Amap.Api.Services.Interfaces.IShareSearchInvoker, Shared.Droid.QualaZo")]
		string SearchLocationShareUrl (global::Com.Amap.Api.Services.Core.LatLonSharePoint p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IShareSearch']/method[@name='searchLocationShareUrlAsyn' and count(parameter)=1 and parameter[1][@type='com.amap.api.services.core.LatLonSharePoint']]"
		[Register ("searchLocationShareUrlAsyn", "(Lcom/amap/api/services/core/LatLonSharePoint;)V", "GetSearchLocationShareUrlAsyn_Lcom_amap_api_services_core_LatLonSharePoint_Handler:Com.Amap.Api.Services.Interfaces.IShareSearchInvoker, Shared.Droid.QualaZo")]
		void SearchLocationShareUrlAsyn (global::Com.Amap.Api.Services.Core.LatLonSharePoint p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IShareSearch']/method[@name='searchNaviShareUrl' and count(parameter)=1 and parameter[1][@type='com.amap.api.services.share.ShareSearch.ShareNaviQuery']]"
		[Register ("searchNaviShareUrl", "(Lcom/amap/api/services/share/ShareSearch$ShareNaviQuery;)Ljava/lang/String;", "GetSearchNaviShareUrl_Lcom_amap_api_services_share_ShareSearch_ShareNaviQuery_Handler:Com.Amap.Api.Services.Interfaces.IShareSearchInvoker, Shared.Droid.QualaZo")]
		string SearchNaviShareUrl (global::Com.Amap.Api.Services.Share.ShareSearch.ShareNaviQuery p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IShareSearch']/method[@name='searchNaviShareUrlAsyn' and count(parameter)=1 and parameter[1][@type='com.amap.api.services.share.ShareSearch.ShareNaviQuery']]"
		[Register ("searchNaviShareUrlAsyn", "(Lcom/amap/api/services/share/ShareSearch$ShareNaviQuery;)V", "GetSearchNaviShareUrlAsyn_Lcom_amap_api_services_share_ShareSearch_ShareNaviQuery_Handler:Com.Amap.Api.Services.Interfaces.IShareSearchInvoker, Shared.Droid.QualaZo")]
		void SearchNaviShareUrlAsyn (global::Com.Amap.Api.Services.Share.ShareSearch.ShareNaviQuery p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IShareSearch']/method[@name='searchPoiShareUrl' and count(parameter)=1 and parameter[1][@type='com.amap.api.services.core.PoiItem']]"
		[Register ("searchPoiShareUrl", "(Lcom/amap/api/services/core/PoiItem;)Ljava/lang/String;", "GetSearchPoiShareUrl_Lcom_amap_api_services_core_PoiItem_Handler:Com.Amap.Api.Services.Interfaces.IShareSearchInvoker, Shared.Droid.QualaZo")]
		string SearchPoiShareUrl (global::Com.Amap.Api.Services.Core.PoiItem p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IShareSearch']/method[@name='searchPoiShareUrlAsyn' and count(parameter)=1 and parameter[1][@type='com.amap.api.services.core.PoiItem']]"
		[Register ("searchPoiShareUrlAsyn", "(Lcom/amap/api/services/core/PoiItem;)V", "GetSearchPoiShareUrlAsyn_Lcom_amap_api_services_core_PoiItem_Handler:Com.Amap.Api.Services.Interfaces.IShareSearchInvoker, Shared.Droid.QualaZo")]
		void SearchPoiShareUrlAsyn (global::Com.Amap.Api.Services.Core.PoiItem p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IShareSearch']/method[@name='searchWalkRouteShareUrl' and count(parameter)=1 and parameter[1][@type='com.amap.api.services.share.ShareSearch.ShareWalkRouteQuery']]"
		[Register ("searchWalkRouteShareUrl", "(Lcom/amap/api/services/share/ShareSearch$ShareWalkRouteQuery;)Ljava/lang/String;", "GetSearchWalkRouteShareUrl_Lcom_amap_api_services_share_ShareSearch_ShareWalkRouteQuery_Handler:Com.Amap.Api.Services.Interfaces.IShareSearchInvoker, Shared.Droid.QualaZo")]
		string SearchWalkRouteShareUrl (global::Com.Amap.Api.Services.Share.ShareSearch.ShareWalkRouteQuery p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IShareSearch']/method[@name='searchWalkRouteShareUrlAsyn' and count(parameter)=1 and parameter[1][@type='com.amap.api.services.share.ShareSearch.ShareWalkRouteQuery']]"
		[Register ("searchWalkRouteShareUrlAsyn", "(Lcom/amap/api/services/share/ShareSearch$ShareWalkRouteQuery;)V", "GetSearchWalkRouteShareUrlAsyn_Lcom_amap_api_services_share_ShareSearch_ShareWalkRouteQuery_Handler:Com.Amap.Api.Services.Interfaces.IShareSearchInvoker, Shared.Droid.QualaZo")]
		void SearchWalkRouteShareUrlAsyn (global::Com.Amap.Api.Services.Share.ShareSearch.ShareWalkRouteQuery p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IShareSearch']/method[@name='setOnShareSearchListener' and count(parameter)=1 and parameter[1][@type='com.amap.api.services.share.ShareSearch.OnShareSearchListener']]"
		[Register ("setOnShareSearchListener", "(Lcom/amap/api/services/share/ShareSearch$OnShareSearchListener;)V", "GetSetOnShareSearchListener_Lcom_amap_api_services_share_ShareSearch_OnShareSearchListener_Handler:Com.Amap.Api.Services.Interfaces.IShareSearchInvoker, Shared.Droid.QualaZo")]
		void SetOnShareSearchListener (global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListener p0);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IWeatherSearch']"
	[Register ("com/amap/api/services/interfaces/IWeatherSearch", "", "Com.Amap.Api.Services.Interfaces.IWeatherSearchInvoker")]
	public interface IWeatherSearch : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IWeatherSearch']/method[@name='getQuery' and count(parameter)=0]"
		global::Com.Amap.Api.Services.Weather.WeatherSearchQuery Query {
			// Query is the only member of IWeatherSearch that carries a WeatherSearchQuery:
			// SearchWeatherAsyn below takes no arguments, unlike the route and share methods in
			// this namespace, which each take their query as a parameter. The getter's descriptor
			// returns a com.amap.api.services.weather.WeatherSearchQuery object, and the C# type
			// Com.Amap.Api.Services.Weather.WeatherSearchQuery mirrors that package path segment
			// by segment.
			[Register ("getQuery", "()Lcom/amap/api/services/weather/WeatherSearchQuery;", "GetGetQueryHandler:Com.Amap.Api.Services.Interfaces.IWeatherSearchInvoker, Shared.Droid.QualaZo")]
			get;
			// setQuery takes one WeatherSearchQuery and returns void, with the class descriptor
			// spelled out in underscores in the handler name. Because SearchWeatherAsyn takes
			// nothing, this setter is the only way this interface offers to hand over a query.
			// SetOnWeatherSearchListener is likewise a separate member, so nothing in the
			// declarations binds the query, the listener and the search start into a single call.
			[Register ("setQuery", "(Lcom/amap/api/services/weather/WeatherSearchQuery;)V", "GetSetQuery_Lcom_amap_api_services_weather_WeatherSearchQuery_Handler:Com.Amap.Api.Services.Interfaces.IWeatherSearchInvoker, Shared.Droid.QualaZo")]
			set;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IWeatherSearch']/method[@name='searchWeatherAsyn' and count(parameter)=0]"
		[Register ("searchWeatherAsyn", "()V", "GetSearchWeatherAsynHandler:Com.Amap.Api.Services.Interfaces.IWeatherSearchInvoker, Shared.Droid.QualaZo")]
		void SearchWeatherAsyn ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IWeatherSearch']/method[@name='setOnWeatherSearchListener' and count(parameter)=1 and parameter[1][@type='com.amap.api.services.weather.WeatherSearch.OnWeatherSearchListener']]"
		[Register ("setOnWeatherSearchListener", "(Lcom/amap/api/services/weather/WeatherSearch$OnWeatherSearchListener;)V", "GetSetOnWeatherSearchListener_Lcom_amap_api_services_weather_WeatherSearch_OnWeatherSearchListener_Handler:Com.Amap.Api.Services.Interfaces.IWeatherSearchInvoker, Shared.Droid.QualaZo")]
		void SetOnWeatherSearchListener (global::Com.Amap.Api.Services.Weather.WeatherSearch.IOnWeatherSearchListener p0);

	}
}

namespace Com.Amap.Api.Trace {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.amap.api.trace']/interface[@name='ILBSTraceBase']"
	[Register ("com/amap/api/trace/ILBSTraceBase", "", "Com.Amap.Api.Trace.ILBSTraceBaseInvoker")]
	public interface ILBSTraceBase : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.trace']/interface[@name='ILBSTraceBase']/method[@name='destroy' and count(parameter)=0]"
		[Register ("destroy", "()V", "GetDestroyHandler:Com.Amap.Api.Trace.ILBSTraceBaseInvoker, Shared.Droid.QualaZo")]
		void Destroy ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.trace']/interface[@name='ILBSTraceBase']/method[@name='queryProcessedTrace' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='java.util.List&lt;com.amap.api.trace.TraceLocation&gt;'] and parameter[3][@type='int'] and parameter[4][@type='com.amap.api.trace.TraceListener']]"
		[Register ("queryProcessedTrace", "(ILjava/util/List;ILcom/amap/api/trace/TraceListener;)V", "GetQueryProcessedTrace_ILjava_util_List_ILcom_amap_api_trace_TraceListener_Handler:Com.Amap.Api.Trace.ILBSTraceBaseInvoker, Shared.Droid.QualaZo")]
		void QueryProcessedTrace (int p0, global::System.Collections.Generic.IList<global::Com.Amap.Api.Trace.TraceLocation> p1, int p2, global::Com.Amap.Api.Trace.ITraceListener p3);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.trace']/interface[@name='ILBSTraceBase']/method[@name='setLocationInterval' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("setLocationInterval", "(J)V", "GetSetLocationInterval_JHandler:Com.Amap.Api.Trace.ILBSTraceBaseInvoker, Shared.Droid.QualaZo")]
		void SetLocationInterval (long p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.trace']/interface[@name='ILBSTraceBase']/method[@name='setTraceStatusInterval' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setTraceStatusInterval", "(I)V", "GetSetTraceStatusInterval_IHandler:Com.Amap.Api.Trace.ILBSTraceBaseInvoker, Shared.Droid.QualaZo")]
		void SetTraceStatusInterval (int p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.trace']/interface[@name='ILBSTraceBase']/method[@name='startTrace' and count(parameter)=1 and parameter[1][@type='com.amap.api.trace.TraceStatusListener']]"
		[Register ("startTrace", "(Lcom/amap/api/trace/TraceStatusListener;)V", "GetStartTrace_Lcom_amap_api_trace_TraceStatusListener_Handler:Com.Amap.Api.Trace.ILBSTraceBaseInvoker, Shared.Droid.QualaZo")]
		void StartTrace (global::Com.Amap.Api.Trace.ITraceStatusListener p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.trace']/interface[@name='ILBSTraceBase']/method[@name='stopTrace' and count(parameter)=0]"
		[Register ("stopTrace", "()V", "GetStopTraceHandler:Com.Amap.Api.Trace.ILBSTraceBaseInvoker, Shared.Droid.QualaZo")]
		void StopTrace ();

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.amap.api.trace']/interface[@name='TraceListener']"
	[Register ("com/amap/api/trace/TraceListener", "", "Com.Amap.Api.Trace.ITraceListenerInvoker")]
	public interface ITraceListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.trace']/interface[@name='TraceListener']/method[@name='onFinished' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='java.util.List&lt;com.amap.api.maps.model.LatLng&gt;'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("onFinished", "(ILjava/util/List;II)V", "GetOnFinished_ILjava_util_List_IIHandler:Com.Amap.Api.Trace.ITraceListenerInvoker, Shared.Droid.QualaZo")]
		void OnFinished (int p0, global::System.Collections.Generic.IList<global::Com.Amap.Api.Maps.Model.LatLng> p1, int p2, int p3);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.trace']/interface[@name='TraceListener']/method[@name='onRequestFailed' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[Register ("onRequestFailed", "(ILjava/lang/String;)V", "GetOnRequestFailed_ILjava_lang_String_Handler:Com.Amap.Api.Trace.ITraceListenerInvoker, Shared.Droid.QualaZo")]
		void OnRequestFailed (int p0, string p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.trace']/interface[@name='TraceListener']/method[@name='onTraceProcessing' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='java.util.List&lt;com.amap.api.maps.model.LatLng&gt;']]"
		[Register ("onTraceProcessing", "(IILjava/util/List;)V", "GetOnTraceProcessing_IILjava_util_List_Handler:Com.Amap.Api.Trace.ITraceListenerInvoker, Shared.Droid.QualaZo")]
		void OnTraceProcessing (int p0, int p1, global::System.Collections.Generic.IList<global::Com.Amap.Api.Maps.Model.LatLng> p2);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.amap.api.trace']/interface[@name='TraceStatusListener']"
	[Register ("com/amap/api/trace/TraceStatusListener", "", "Com.Amap.Api.Trace.ITraceStatusListenerInvoker")]
	public interface ITraceStatusListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.trace']/interface[@name='TraceStatusListener']/method[@name='onTraceStatus' and count(parameter)=3 and parameter[1][@type='java.util.List&lt;com.amap.api.trace.TraceLocation&gt;'] and parameter[2][@type='java.util.List&lt;com.amap.api.maps.model.LatLng&gt;'] and parameter[3][@type='java.lang.String']]"
		[Register ("onTraceStatus", "(Ljava/util/List;Ljava/util/List;Ljava/lang/String;)V", "GetOnTraceStatus_Ljava_util_List_Ljava_util_List_Ljava_lang_String_Handler:Com.Amap.Api.Trace.ITraceStatusListenerInvoker, Shared.Droid.QualaZo")]
		void OnTraceStatus (global::System.Collections.Generic.IList<global::Com.Amap.Api.Trace.TraceLocation> p0, global::System.Collections.Generic.IList<global::Com.Amap.Api.Maps.Model.LatLng> p1, string p2);

	}
}
