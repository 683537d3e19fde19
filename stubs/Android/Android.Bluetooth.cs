// Stand-in for Mono.Android: android.bluetooth, android.bluetooth.le and android.location; no Java VM, no Bluetooth radio (the adapter reports itself off) and no location provider on.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Bluetooth
{
    public enum GattStatus
    {
        Success = 0,
        Failure = 257,
    }

    public enum ProfileState
    {
        Disconnected = 0,
        Connecting = 1,
        Connected = 2,
        Disconnecting = 3,
    }

    public sealed class BluetoothAdapter : Java.Lang.Object
    {
        public static BluetoothAdapter DefaultAdapter { get; } = new BluetoothAdapter();
        public bool IsEnabled => false;
        public LE.BluetoothLeScanner BluetoothLeScanner => null;
    }

    public sealed class BluetoothDevice : Java.Lang.Object
    {
        public string Address { get; set; }
        public string Name { get; set; }
    }

    public class BluetoothGatt : Java.Lang.Object
    {
        /// <summary>
        /// Nothing is sent and the result is always false, so callers take the failure branch; on
        /// Android, true means the request was started and the negotiated size comes back later
        /// through the callback.
        /// </summary>
        public bool RequestMtu(int mtu) => false;
    }

    public abstract class BluetoothGattCallback : Java.Lang.Object
    {
        public virtual void OnConnectionStateChange(BluetoothGatt gatt, [GeneratedEnum] GattStatus status, [GeneratedEnum] ProfileState newState) { }
        public virtual void OnServicesDiscovered(BluetoothGatt gatt, [GeneratedEnum] GattStatus status) { }
        public virtual void OnCharacteristicWrite(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic, [GeneratedEnum] GattStatus status) { }
    }

    public class BluetoothGattService : Java.Lang.Object { }

    public class BluetoothGattCharacteristic : Java.Lang.Object { }
}

namespace Android.Bluetooth.LE
{
    public enum ScanMode
    {
        LowPower = 0,
        Balanced = 1,
        LowLatency = 2,
    }

    public enum ScanCallbackType
    {
        AllMatches = 1,
    }

    public sealed class ScanFilter : Java.Lang.Object { }

    public sealed class ScanSettings : Java.Lang.Object
    {
        public ScanMode ScanMode { get; private set; }

        public sealed class Builder : Java.Lang.Object
        {
            readonly ScanSettings settings = new ScanSettings();
            public Builder SetScanMode(ScanMode scanMode) { settings.ScanMode = scanMode; return this; }
            /// <summary>
            /// Each call returns the same settings object, so a SetScanMode made after Build still
            /// changes settings already handed out; Android builds a new ScanSettings on each call.
            /// </summary>
            public ScanSettings Build() => settings;
        }
    }

    public class ScanResult : Java.Lang.Object
    {
        public BluetoothDevice Device { get; set; }
    }

    public abstract class ScanCallback : Java.Lang.Object
    {
        public virtual void OnBatchScanResults(IList<ScanResult> results) { }
        public virtual void OnScanResult([GeneratedEnum] ScanCallbackType callbackType, ScanResult result) { }
    }

    public sealed class BluetoothLeScanner : Java.Lang.Object
    {
        /// <summary>
        /// The scan never starts, so neither callback method is ever called.
        /// </summary>
        public void StartScan(IList<ScanFilter> filters, ScanSettings settings, ScanCallback callback) { }
        public void StopScan(ScanCallback callback) { }
    }
}

namespace Android.Locations
{
    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";
        public const string NetworkProvider = "network";
        public bool IsProviderEnabled(string provider) => false;
    }
}
