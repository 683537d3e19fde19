/*
 * Binds a Java tile-provider interface: GetTile takes three ints and returns a Tile object, while
 * TileWidth and TileHeight are read-only ints.
 */
using System;
using Android.Runtime;

namespace Com.Amap.Api.Maps.Model
{
	[global::Android.Runtime.Register ("com/amap/api/maps/model/TileProvider", "", "Com.Amap.Api.Maps.Model.ITileProviderInvoker")]
	public partial interface ITileProvider : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		/// <summary>
		/// Only a getter is registered, mapping Java getTileHeight() to this property, so it cannot
		/// be assigned through the interface.
		/// </summary>
		int TileHeight {
			[global::Android.Runtime.Register ("getTileHeight", "()I", "GetGetTileHeightHandler:Com.Amap.Api.Maps.Model.ITileProviderInvoker, Shared.Droid.QualaZo")]
			get;
		}

		int TileWidth {
			[global::Android.Runtime.Register ("getTileWidth", "()I", "GetGetTileWidthHandler:Com.Amap.Api.Maps.Model.ITileProviderInvoker, Shared.Droid.QualaZo")]
			get;
		}

		[global::Android.Runtime.Register ("getTile", "(III)Lcom/amap/api/maps/model/Tile;", "GetGetTile_IIIHandler:Com.Amap.Api.Maps.Model.ITileProviderInvoker, Shared.Droid.QualaZo")]
		global::Com.Amap.Api.Maps.Model.Tile GetTile (int p0, int p1, int p2);

	}
}
