/*
 * Wraps Android Bluetooth LE scanning and a Blufi connection behind one lazily created shared
 * instance. ScanBluetooth asks for coarse and then fine location permission. It then runs
 * DoScanBluetooth on a worker thread, which checks the adapter and location providers, scans for a
 * fixed number of seconds and hands the de-duplicated results to FinishEvent. ContectBluetooth
 * builds a BlufiClient and turns its GATT and Blufi callbacks into a 1 (connected) or 0 (failed or
 * lost) status. SendData posts UTF-8 text over that client and can poll sendStatuValue, which the
 * Blufi callback sets. DisContectBluetooth closes the client and drops the shared instance, so the
 * next Current starts from fresh state.
 */
using Android;
using Android.Bluetooth;
using Android.Content;
using Android.Locations;
using Android.OS;
using Blufi.Melsarel;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace Shared.Phone.UserCenter
{
    public class RenvetoAndroidBluetoothLogic
    {
        /// <summary>
        /// Created on first access through Current; DisContectBluetooth sets it back to null.
        /// </summary>
        private static RenvetoAndroidBluetoothLogic m_Current;
        public static RenvetoAndroidBluetoothLogic Current
        {
            get
            {
                if (m_Current == null)
                {
                    m_Current = new RenvetoAndroidBluetoothLogic();
                }
                return m_Current;
            }
        }

        /// <summary>
        /// Scan bluetooth
        /// </summary>
        public void ScanBluetooth(int waitTime, Action<List<BluetoothInfo>> FinishEvent)
        {
            (Application.Activity as BaseActivity).SetPermission((result1) =>
            {
                // If either permission is refused, the method returns quietly and FinishEvent is
                // never invoked.
                if (!result1)
                {
                    return;
                }

                (Application.Activity as BaseActivity).SetPermission((result2) =>
                {
                    if (!result2)
                    {
                        return;
                    }

                    // The scan sleeps for the whole scan window, so it runs on a worker thread
                    // rather than the caller's thread.
                    RenvetoThreadLogic.Current.RunThread(() => 
                    {
                        DoScanBluetooth(waitTime, FinishEvent);
                    }, ShowErrorMode.YES);
                }, Manifest.Permission.AccessFineLocation);

            }, Manifest.Permission.AccessCoarseLocation);
        }
        /// <summary>
        /// Scan bluetooth
        /// </summary>
        private void DoScanBluetooth(int waitTime, Action<List<BluetoothInfo>> FinishEvent)
        {
            ProgressBar.Show();
            List<BluetoothInfo> list = new List<BluetoothInfo>();
            BluetoothAdapter defaultAdapter = BluetoothAdapter.DefaultAdapter;
            Android.Bluetooth.LE.BluetoothLeScanner scanner = defaultAdapter.BluetoothLeScanner;
            // An adapter that is off or has no LE scanner ends the scan with a tip; FinishEvent is
            // not called on this path or on the location-check paths below.
            if (defaultAdapter.IsEnabled == false || scanner == null)
            {
                RenvetoMessageLogic.Current.ShowMassage(ShowMsgType.Tip, "请打开蓝牙");
                ProgressBar.Close();
                return;
            }
            if ((int)Build.VERSION.SdkInt >= (int)BuildVersionCodes.M)
            {
                //判断位置信息GPS是否启动，不启动5.0之后不能搜索到蓝牙设备
                LocationManager lm = (LocationManager)Application.Activity.GetSystemService(Context.LocationService);
                if (lm == null)
                {
                    RenvetoMessageLogic.Current.ShowMassage(ShowMsgType.Tip, "位置信息(GBS)不可用");
                    ProgressBar.Close();
                    return;
                }
                else
                {
                    // Both the network provider and the GPS provider must be enabled; if either
                    // one is off, the scan is refused with the same tip.
                    if (lm.IsProviderEnabled(LocationManager.NetworkProvider) == false
                        || lm.IsProviderEnabled(LocationManager.GpsProvider) == false)
                    {
                        RenvetoMessageLogic.Current.ShowMassage(ShowMsgType.Tip, "位置信息(GBS)不可用");
                        ProgressBar.Close();
                        return;
                    }
                }
            }
            //扫描
            BluetoothScanCallback callback = new BluetoothScanCallback();
            // A null filter list means no filtering, so every advertising device is reported, and
            // low-latency mode reports results as fast as the platform allows.
            scanner.StartScan(null, new Android.Bluetooth.LE.ScanSettings.Builder().SetScanMode(Android.Bluetooth.LE.ScanMode.LowLatency).Build(), callback);
            // The scan window is given in seconds; for example, waitTime 5 blocks this worker
            // thread for 5000 ms while the callback gathers results.
            Thread.Sleep(waitTime * 1000);
            scanner.StopScan(callback);
            defaultAdapter.Dispose();

            // The results are copied into a new list before the callback's list is cleared, so the
            // list passed to FinishEvent stays intact.
            foreach (BluetoothInfo item in callback.listData)
            {
                list.Add(item);
            }
            callback.listData.Clear();

            ProgressBar.Close();
            FinishEvent?.Invoke(list);
        }

        /// <summary>
        /// The active connection. It is set by ContectBluetooth, used by SendData and cleared by
        /// DisContectBluetooth.
        /// </summary>
        private BlufiClient nowBlufiClient;
        /// <summary>
        /// The result of the last custom-data post: -1 while waiting, 1 on success, 0 on failure.
        /// SendData resets it and the Blufi callback sets it.
        /// </summary>
        private int sendStatuValue = -1;

        /// <summary>
        /// Contect bluetooth
        /// </summary>
        public void ContectBluetooth(BluetoothInfo bluetooth,Action<int> StatuEvent)
        {
            //链接蓝牙设备
            try
            {
                nowBlufiClient = new BlufiClient(Application.Activity, bluetooth.Device);

                InnerGattCallback innerGattCallback = new InnerGattCallback();
                // In this event, div 1 means a GATT success carrying a real state, and div -1
                // means any GATT failure. Only Connected reports 1; Disconnected or a failure
                // closes the client and reports 0.
                innerGattCallback.ConnectionStateEvent += (int div, ProfileState newState) =>
                {
                    if (div == 1)
                    {
                        if (newState == ProfileState.Connected)
                        {
                            StatuEvent?.Invoke(1);
                        }
                        else if (newState == ProfileState.Disconnected)
                        {
                            DisContectBluetooth();
                            StatuEvent?.Invoke(0);
                        }
                    }
                    else if (div == -1)
                    {
                        DisContectBluetooth();
                        StatuEvent?.Invoke(0);
                    }
                };
                nowBlufiClient.SetGattCallback(innerGattCallback);

                BlufiCallbackMain innerBlufiMainCallback = new BlufiCallbackMain();
                // Blufi state -1 (a GATT service or characteristic is missing, or an error
                // occurred) tears the connection down. States 2 and 3 carry the outcome of a
                // custom-data post into sendStatuValue for the polling loop in SendData.
                innerBlufiMainCallback.StateEvent += (int div) =>
                {
                    if (div == -1)
                    {
                        DisContectBluetooth();
                        StatuEvent?.Invoke(0);
                    }

                    if (div == 2 || div == 3)
                    {
                        sendStatuValue = (div == 2 ? 1 : 0);
                    }
                };
                nowBlufiClient.SetBlufiCallback(innerBlufiMainCallback);

                // Connection results arrive later through the callbacks above, not from this call.
                nowBlufiClient.Connect();
            }
            catch
            {
                // Any exception while building or wiring the client is reported the same way as a
                // lost connection.
                StatuEvent?.Invoke(0);
            }
        }
        /// <summary>
        /// Dis contect bluetooth
        /// </summary>
        public void DisContectBluetooth()
        {
            // Runs on the main thread. Clearing m_Current means the next Current builds a new
            // instance, with no client and sendStatuValue at -1.
            RenvetoThreadLogic.Current.RunMain(() =>
            {
                nowBlufiClient?.RequestCloseConnection();
                nowBlufiClient = null;
                m_Current = null;
            }, ShowErrorMode.NO);
        }
        /// <summary>
        /// Send data
        /// </summary>
        public bool SendData(string i_data, int waiTime = 0)
        {
            if (nowBlufiClient == null)
            {
                return false;
            }

            try
            {
                // The status is reset before posting, so a result left over from an earlier send
                // is not taken as this send's result.
                sendStatuValue = -1;

                byte[] bytes = Encoding.UTF8.GetBytes(i_data);
                nowBlufiClient.PostCustomData(bytes);
                // With no wait time, true only means the bytes were handed to the client, not that
                // the device confirmed them.
                if (waiTime == 0)
                {
                    return true;
                }
                
                // waiTime is in seconds and polling happens every 200 ms, so seconds × 5 gives the
                // poll count; for example, 3 seconds gives 15 polls, about 3000 ms. A timeout
                // leaves the status at -1 and returns false.
                waiTime = waiTime * 5;
                while (sendStatuValue == -1 && waiTime > 0)
                {
                    Thread.Sleep(200);
                    waiTime--;
                }
                return sendStatuValue == 1;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Gathers scan results into listData, keeping only the first report from each device
        /// address.
        /// </summary>
        private class BluetoothScanCallback : Android.Bluetooth.LE.ScanCallback
        {
            public List<BluetoothInfo> listData = new List<BluetoothInfo>();
            List<string> listCheck = new List<string>();

            public override void OnBatchScanResults(IList<Android.Bluetooth.LE.ScanResult> listResult)
            {
                foreach (var item in listResult)
                {
                    AddBluetoothResult(item);
                }
            }
            public override void OnScanResult(Android.Bluetooth.LE.ScanCallbackType callbackType, Android.Bluetooth.LE.ScanResult result)
            {
                AddBluetoothResult(result);
            }

            private void AddBluetoothResult(Android.Bluetooth.LE.ScanResult result)
            {
                BluetoothDevice device = result.Device;
                // listCheck holds addresses already seen, so a device that advertises repeatedly
                // is listed only once.
                if (device == null || listCheck.Contains(device.Address))
                {
                    return;
                }
                listCheck.Add(device.Address);
                
                BluetoothInfo info = new BluetoothInfo();
                info.Name = device.Name;
                // Devices that advertise no name get an empty name, so callers never receive null
                // in Name.
                if (info.Name == null)
                {
                    info.Name = string.Empty;
                }
                
                info.Address = device.Address;
                info.Device = device;
                listData.Add(info);
            }
        }

        private class InnerGattCallback : BluetoothGattCallback
        {
            public Action<int,ProfileState> ConnectionStateEvent;

            /// <summary>
            /// Any status other than success is reported as -1 with Disconnected, whatever state
            /// the platform reported.
            /// </summary>
            public override void OnConnectionStateChange(BluetoothGatt gatt, GattStatus status, ProfileState newState)
            {
                if (status == GattStatus.Success)
                {
                    ConnectionStateEvent?.Invoke(1,newState);
                }
                else
                {
                    ConnectionStateEvent?.Invoke(-1, ProfileState.Disconnected);
                }
            }
            /// <summary>
            /// A failed service discovery or a failed characteristic write is treated as a dropped
            /// connection.
            /// </summary>
            public override void OnServicesDiscovered(BluetoothGatt gatt, GattStatus status)
            {
                if (status != GattStatus.Success)
                {
                    ConnectionStateEvent?.Invoke(-1, ProfileState.Disconnected);
                }
            }
            public override void OnCharacteristicWrite(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic, GattStatus status)
            {
                if (status != GattStatus.Success)
                {
                    ConnectionStateEvent?.Invoke(-1, ProfileState.Disconnected);
                }
            }
        }

        private class BlufiCallbackMain : BlufiCallback
        {
            public Action<int> StateEvent;

            public override void OnGattPrepared(BlufiClient client, BluetoothGatt gatt, BluetoothGattService service, BluetoothGattCharacteristic writeChar, BluetoothGattCharacteristic notifyChar)
            {
                // Blufi needs the service, the write characteristic and the notify characteristic;
                // if any one is missing, the connection is reported as failed.
                if (service == null)
                {
                    StateEvent?.Invoke(-1);
                    return;
                }
                if (writeChar == null)
                {
                    StateEvent?.Invoke(-1);
                    return;
                }
                if (notifyChar == null)
                {
                    StateEvent?.Invoke(-1);
                    return;
                }
                
                try
                {
                    int mtu = 128;
                    // On Android Q with a manufacturer string that starts with the given prefix, a
                    // smaller MTU is requested instead of 128.
                    if (Build.VERSION.SdkInt == BuildVersionCodes.Q
                        && Build.Manufacturer.ToLower().StartsWith("samsung"))
                    {
                        mtu = 23;
                    }

                    bool requestMtu = gatt.RequestMtu(mtu);
                    // If the MTU request cannot be issued, outgoing packages are capped at 20
                    // bytes.
                    if (!requestMtu)
                    {
                        client.SetPostPackageLengthLimit(20);
                    }

                    StateEvent?.Invoke(1);
                }
                catch
                {
                    StateEvent?.Invoke(-1);
                }
            }
            public override void OnPostCustomDataResult(BlufiClient client, int status, byte[] data)
            {
                // Custom-data status 0 maps to state 2 (success) and anything else maps to 3
                // (failure); ContectBluetooth turns these into 1 and 0 in sendStatuValue.
                StateEvent?.Invoke(status == 0 ? 2 : 3);
            }
        }

        /// <summary>
        /// One scan result. Name and Address start empty rather than null.
        /// </summary>
        public class BluetoothInfo
        {
            public BluetoothDevice Device;
            public string Name = string.Empty;
            public string Address = string.Empty;
        }
    }
}
