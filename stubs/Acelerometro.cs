// Stand-in for the phone's tilt sensor (Microsoft.Devices.Sensors), a device that the desktop does
// not have. Once started it sends about 50 readings a second from its own thread, as the phone's
// sensor does: X is the tilt from the arrow keys (Left held -0.5, Right held +0.5, neither 0), Y is 0.
using System;
using System.Threading;
using Microsoft.Xna.Framework.Input;

namespace Microsoft.Devices.Sensors
{
    public enum SensorState
    {
        NotSupported,
        Ready
    }

    public class AccelerometerReadingEventArgs : EventArgs
    {
        public double X { get; private set; }
        public double Y { get; private set; }

        public AccelerometerReadingEventArgs(double x, double y)
        {
            X = x;
            Y = y;
        }
    }

    public class Accelerometer
    {
        public SensorState State { get { return SensorState.Ready; } }

        public event EventHandler<AccelerometerReadingEventArgs> ReadingChanged;

        public void Start()
        {
            Thread hilo = new Thread(Leer);
            hilo.IsBackground = true;
            hilo.Start();
        }

        // Nothing that happens here may bring the game down: a failed reading is skipped.
        private void Leer()
        {
            while (true)
            {
                try
                {
                    KeyboardState teclado = Keyboard.GetState();
                    double x = 0;
                    if (teclado.IsKeyDown(Keys.Left)) x -= 0.5;
                    if (teclado.IsKeyDown(Keys.Right)) x += 0.5;

                    EventHandler<AccelerometerReadingEventArgs> manejador = ReadingChanged;
                    if (manejador != null) manejador(this, new AccelerometerReadingEventArgs(x, 0));
                }
                catch (Exception)
                {
                }
                Thread.Sleep(20);
            }
        }
    }
}
