// Stand-in for Robotics.Mobile.Core (Bluetooth LE; not served by any package registry here): the
// BLE interfaces the app calls, and Adapter, the phone's radio with a thermometer near it.
// THERMOVIEW_THERMOMETER (°C readings, comma-separated, invariant culture; read when a scan starts)
// says what the thermometer sends; unset or empty, no thermometer is near.
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace Robotics.Mobile.Core.Bluetooth.LE
{
    public interface IAdapter
    {
        event EventHandler<DeviceDiscoveredEventArgs> DeviceDiscovered;
        event EventHandler<DeviceConnectionEventArgs> DeviceConnected;
        event EventHandler ScanTimeoutElapsed;
        bool IsScanning { get; }
        void StartScanningForDevices(Guid serviceUuid);
        void StopScanningForDevices();
        void ConnectToDevice(IDevice device);
    }

    public interface IDevice
    {
        string Name { get; }
        Task<IService> GetServiceAsync(Guid id);
    }

    public interface IService
    {
        Task<ICharacteristic> GetCharacteristicAsync(Guid id);
    }

    public interface ICharacteristic
    {
        byte[] Value { get; }
        event EventHandler<CharacteristicReadEventArgs> ValueUpdated;
        void StartUpdates();
    }

    public class DeviceDiscoveredEventArgs : EventArgs
    {
        public IDevice Device { get; set; }
    }

    public class DeviceConnectionEventArgs : EventArgs
    {
        public IDevice Device { get; set; }
    }

    public class CharacteristicReadEventArgs : EventArgs
    {
        public ICharacteristic Characteristic { get; set; }
    }

    /// <summary>
    /// A scan finds the thermometer (JXB_TTM_…) soon after it starts, if one is near, and ends with
    /// ScanTimeoutElapsed after 2 seconds. Events come on background threads, as from a radio.
    /// </summary>
    public class Adapter : IAdapter
    {
        public const string ThermometerVariable = "THERMOVIEW_THERMOMETER";
        private readonly object gate = new object();
        private int scan;

        public event EventHandler<DeviceDiscoveredEventArgs> DeviceDiscovered;
        public event EventHandler<DeviceConnectionEventArgs> DeviceConnected;
        public event EventHandler ScanTimeoutElapsed;

        public bool IsScanning { get; private set; }

        public void StartScanningForDevices(Guid serviceUuid)
        {
            var readings = (Environment.GetEnvironmentVariable(ThermometerVariable) ?? "")
                .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(reading => double.Parse(reading.Trim(), CultureInfo.InvariantCulture)).ToArray();
            var found = readings.Length > 0 && (serviceUuid == Guid.Empty || serviceUuid == Thermometer.ServiceId);
            int thisScan;
            lock (gate) { thisScan = ++scan; IsScanning = true; }
            Task.Run(async () =>
            {
                await Task.Delay(100);
                if (found && Scanning(thisScan))
                    DeviceDiscovered?.Invoke(this, new DeviceDiscoveredEventArgs { Device = new Thermometer("JXB_TTM_0001", readings) });
                await Task.Delay(1900);
                if (!Scanning(thisScan)) return;
                StopScanningForDevices();
                ScanTimeoutElapsed?.Invoke(this, EventArgs.Empty);
            });
        }

        public void StopScanningForDevices()
        {
            lock (gate) { scan++; IsScanning = false; }
        }

        public void ConnectToDevice(IDevice device) => DeviceConnected?.Invoke(this, new DeviceConnectionEventArgs { Device = device });

        private bool Scanning(int thisScan)
        {
            lock (gate) return IsScanning && scan == thisScan;
        }
    }

    /// <summary>The thermometer: service fe18 with the characteristic fe10 that sends its readings.</summary>
    internal class Thermometer : IDevice, IService
    {
        public static readonly Guid ServiceId = new Guid("0000fe18-0000-1000-8000-00805f9b34fb");
        public static readonly Guid CharacteristicId = new Guid("0000fe10-0000-1000-8000-00805f9b34fb");
        private readonly ReadingCharacteristic characteristic;

        public Thermometer(string name, double[] readings)
        {
            Name = name;
            characteristic = new ReadingCharacteristic(readings);
        }

        public string Name { get; }

        public Task<IService> GetServiceAsync(Guid id) => Task.FromResult(id == ServiceId ? (IService)this : null);

        public Task<ICharacteristic> GetCharacteristicAsync(Guid id) => Task.FromResult(id == CharacteristicId ? (ICharacteristic)characteristic : null);
    }

    /// <summary>
    /// After StartUpdates it sends one packet per reading, 150 ms apart, on a background thread: five
    /// bytes, bytes 3 and 4 the reading in tenths of a degree, low byte first. Each StartUpdates sends
    /// the readings again (a new measuring), ending a run still under way.
    /// </summary>
    internal class ReadingCharacteristic : ICharacteristic
    {
        private readonly double[] readings;
        private int run;

        public ReadingCharacteristic(double[] readings) { this.readings = readings; }

        public byte[] Value { get; private set; }

        public event EventHandler<CharacteristicReadEventArgs> ValueUpdated;

        public void StartUpdates()
        {
            var thisRun = System.Threading.Interlocked.Increment(ref run);
            Task.Run(async () =>
            {
                foreach (var reading in readings)
                {
                    await Task.Delay(150);
                    if (thisRun != System.Threading.Volatile.Read(ref run)) return;
                    var tenths = (int)Math.Round(reading * 10);
                    Value = new byte[] { 0, 0, 0, (byte)(tenths & 0xFF), (byte)((tenths >> 8) & 0xFF) };
                    ValueUpdated?.Invoke(this, new CharacteristicReadEventArgs { Characteristic = this });
                }
            });
        }
    }
}
