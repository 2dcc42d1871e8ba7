// Stand-in for the phone's touch screen and Back key, which the desktop does not have. MonoGame's
// DesktopGL loop feeds neither TouchPanel nor a Back button, so this component watches the events of
// the SDL library that MonoGame loaded: the left mouse button is the finger (its press, moves while
// held and release go into MonoGame's own TouchPanel as one touch point, so that its gesture
// recognizer makes the Tap and DoubleTap that the game reads), and Escape is the Back key, pressed
// for a single update as on the phone, on a virtual game controller attached in that library.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;

namespace LiquiDAsteroids
{
    public class EntradaTelefono : GameComponent
    {
        private const int SDL_JOYSTICK_TYPE_GAMECONTROLLER = 1;
        private const int SDL_KEYDOWN = 0x300;
        private const int SDL_MOUSEMOTION = 0x400;
        private const int SDL_MOUSEBUTTONDOWN = 0x401;
        private const int SDL_MOUSEBUTTONUP = 0x402;
        private const int SDL_BUTTON_LEFT = 1;
        private const int SDLK_ESCAPE = 27;
        private const int BOTON_ATRAS = 4;

        private delegate int SdlAttachVirtual(int tipo, int ejes, int botones, int crucetas);
        private delegate IntPtr SdlJoystickOpen(int indice);
        private delegate int SdlSetVirtualButton(IntPtr mando, int boton, byte valor);
        private delegate int SdlEventFilter(IntPtr datos, IntPtr evento);
        private delegate void SdlAddEventWatch(SdlEventFilter filtro, IntPtr datos);

        private readonly Action<int, TouchLocationState, Vector2, bool> anadirToque;
        // Kept in a field so that the collector does not free what SDL calls back.
        private readonly SdlEventFilter vigilante;
        private SdlSetVirtualButton ponerBoton;
        private IntPtr mando;

        private bool dedoAbajo;
        private bool atrasPendiente;
        private bool atrasPulsado;

        public EntradaTelefono(Game game) : base(game)
        {
            MethodInfo addEvent = typeof(TouchPanel).GetMethod("AddEvent", BindingFlags.NonPublic | BindingFlags.Static, null,
                new[] { typeof(int), typeof(TouchLocationState), typeof(Vector2), typeof(bool) }, null);
            anadirToque = (Action<int, TouchLocationState, Vector2, bool>)addEvent.CreateDelegate(typeof(Action<int, TouchLocationState, Vector2, bool>));
            vigilante = Vigilar;
        }

        public override void Initialize()
        {
            IntPtr sdl = (IntPtr)typeof(Game).Assembly.GetType("Sdl").GetField("NativeLibrary", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            int indice = Funcion<SdlAttachVirtual>(sdl, "SDL_JoystickAttachVirtual")(SDL_JOYSTICK_TYPE_GAMECONTROLLER, 6, 15, 0);
            mando = Funcion<SdlJoystickOpen>(sdl, "SDL_JoystickOpen")(indice);
            ponerBoton = Funcion<SdlSetVirtualButton>(sdl, "SDL_JoystickSetVirtualButton");
            Funcion<SdlAddEventWatch>(sdl, "SDL_AddEventWatch")(vigilante, IntPtr.Zero);
            base.Initialize();
        }

        private static T Funcion<T>(IntPtr biblioteca, string nombre)
        {
            return Marshal.GetDelegateForFunctionPointer<T>(NativeLibrary.GetExport(biblioteca, nombre));
        }

        // Called by SDL on the game's thread for each event, while MonoGame reads them before an update.
        private int Vigilar(IntPtr datos, IntPtr evento)
        {
            int tipo = Marshal.ReadInt32(evento, 0);
            if (tipo == SDL_KEYDOWN)
            {
                // A held key repeats; the phone's Back key does not.
                if (Marshal.ReadInt32(evento, 20) == SDLK_ESCAPE && Marshal.ReadByte(evento, 13) == 0)
                    atrasPendiente = true;
                return 1;
            }

            // Mouse events hold the window's pixel position at bytes 20 and 24.
            Vector2 posicion = new Vector2(Marshal.ReadInt32(evento, 20), Marshal.ReadInt32(evento, 24));
            if (tipo == SDL_MOUSEBUTTONDOWN && Marshal.ReadByte(evento, 16) == SDL_BUTTON_LEFT && !dedoAbajo)
            {
                anadirToque(0, TouchLocationState.Pressed, posicion, false);
                dedoAbajo = true;
            }
            else if (tipo == SDL_MOUSEMOTION && dedoAbajo)
                anadirToque(0, TouchLocationState.Moved, posicion, false);
            else if (tipo == SDL_MOUSEBUTTONUP && Marshal.ReadByte(evento, 16) == SDL_BUTTON_LEFT && dedoAbajo)
            {
                anadirToque(0, TouchLocationState.Released, posicion, false);
                dedoAbajo = false;
            }
            return 1;
        }

        public override void Update(GameTime gameTime)
        {
            // Set here, Back reads as pressed in the next update only, then as released.
            if (atrasPendiente != atrasPulsado)
                ponerBoton(mando, BOTON_ATRAS, atrasPendiente ? (byte)1 : (byte)0);
            atrasPulsado = atrasPendiente;
            atrasPendiente = false;

            base.Update(gameTime);
        }
    }
}
