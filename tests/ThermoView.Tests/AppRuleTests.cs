/*
 * Checks two rules that only hold with the app running: AquireTemperatureViewModel drops
 * thermometer packets shorter than five bytes, and ThermogramViewModel compares a new session with
 * the last stored one. Each test opens an AppDriver in a using block and sets up the app inside
 * app.Do. It asserts on the outcome afterwards, and the second test first waits with app.Until for
 * the bar model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Robotics.Mobile.Core.Bluetooth.LE;
using Xamarin.Forms;
using XLabs.Ioc;
using Xunit;

namespace ThermoView.Tests
{
    /// <summary>Rules the jobs rest on that need the running app.</summary>
    public class AppRuleTests
    {
        /// <summary>
        /// Implements ICharacteristic so a test can push packets itself. Send stores the bytes as
        /// Value and raises ValueUpdated synchronously, so a subscriber reads the new Value during
        /// the call. StartUpdates does nothing.
        /// </summary>
        class Thermometer : ICharacteristic
        {
            public byte[] Value { get; private set; }
            public event EventHandler<CharacteristicReadEventArgs> ValueUpdated;
            public void StartUpdates() { }

            public void Send(params byte[] packet)
            {
                Value = packet;
                ValueUpdated?.Invoke(this, new CharacteristicReadEventArgs { Characteristic = this });
            }
        }

        [Fact]
        public void PacketsShorterThanFiveBytesAreIgnored()
        {
            using (var app = new AppDriver())
            {
                var received = new List<float>();
                var thermometer = new Thermometer();
                app.Do(() =>
                {
                    // Registered before anything is sent, so that every selected reading lands in
                    // received.
                    Mediator.Instance.Register(o => received.Add((float)o), ViewModelMessages.TemperatureWasSelected);
                    // The thermometer is assigned before the view model is built; the readings
                    // below only reach received through the model created next.
                    Controls.App.Characteristic = thermometer;
                    new AquireTemperatureViewModel();
                    // A four-byte packet and then a null packet; neither may yield a reading,
                    // because the assertion expects exactly nine values.
                    thermometer.Send(0, 0, 0, 0x6E);
                    thermometer.Send(null);
                    // Nine readings, so that every grid still listening ends its session.
                    for (var i = 0; i < 9; i++)
                        thermometer.Send(0, 0, 0, 0x6E, 0x01);
                });
                // Only the nine five-byte packets count, each expected to read as 36.6.
                Assert.Equal(Enumerable.Repeat(36.6f, 9), received);
            }
        }

        /// <summary>
        /// Each row gives the hottest reading, the value of the other eight, the expected text, and
        /// the red and green of the expected colour. The stored session has max 36.7 and avg 36.2.
        /// In the last row the average is (36.7 + 8 × 36.1375) / 9 = 325.8 / 9 = 36.2, so neither
        /// value changes.
        /// </summary>
        [Theory]
        [InlineData(37.0, 37.0, "T max increased by 0.3 \n T avg increased by 0.8 ", 124, 20)]
        [InlineData(36.0, 36.0, "T max decreased by -0.7 \n T avg decreased by -0.2 ", 20, 124)]
        [InlineData(36.7, 36.1375, "T max has not changed \n T avg has not changed ", 139, 139)]
        public void SessionIsComparedWithTheLastOne(float max, float others, string info, int red, int green)
        {
            using (var app = new AppDriver())
            {
                var model = app.Do(() =>
                {
                    var connection = Resolver.Resolve<ThermogramViewModel.ISQLite>().GetConnection();
                    connection.CreateTable<SessionResult>();
                    // The session from a day earlier that the new one is compared with.
                    connection.Insert(new SessionResult { Timestamp = DateTime.UtcNow.AddDays(-1), MaxTemp = 36.7, AvgTemp = 36.2 });
                    connection.Close();
                    // Nine grid points on a 3×3 lattice, 40 apart: i = 4 gives (40, 40) and i = 8
                    // gives (80, 80).
                    Application.Current.Properties["gridcoordinates"] = Enumerable.Range(0, 9).Select(i => Tuple.Create(i % 3 * 40.0, i / 3 * 40.0)).ToList();
                    Application.Current.Properties["temperatures"] = new[] { max }.Concat(Enumerable.Repeat(others, 8)).ToArray();
                    return new ThermogramViewModel();
                });
                // BarModel is filled later, so the test polls for it before reading the
                // comparison.
                app.Until(() => model.BarModel != null);
                Assert.True(model.RenderHistory);
                Assert.Equal(info, model.DynamicInfo);
                // Blue is 1 for the unchanged row, where red equals green, and 20 otherwise; alpha
                // is always 128.
                Assert.Equal(Color.FromRgba(red, green, red == green ? 1 : 20, 128), model.DynamicColor);
            }
        }
    }
}
