/*
 * Controls the player's ship. Initialize starts the accelerometer when it is supported and places
 * the ship centred near the bottom, and the reading handler stores the latest tilt. Each Update
 * turns double taps into calls to the game screen's GenerarDisparo and shifts the ship sideways by
 * that stored tilt.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using LiquiDAsteroids.Ventanas.Juego;
using Microsoft.Devices.Sensors;

namespace LiquiDAsteroids
{
    public class Nave : Sprite
    {
        private Vector2 resolucionNave = new Vector2(64, 64);

        private TouchCollection toques;
        private Accelerometer acelerometro;
        /// <summary>
        /// Last accelerometer reading, written by the event handler and read by Update; it stays
        /// zero if the sensor is unsupported, so the ship then never moves.
        /// </summary>
        private Vector2 velocidadAcelerometro; 

        public Nave(VentanaJuego game)
            : base(game, "Sprites/Nave/Nave")
        {
        }

        //Inicializar nave
        public override void Initialize()
        {
            acelerometro = new Accelerometer();

            if (acelerometro.State != SensorState.NotSupported)
            {
                acelerometro.ReadingChanged += new EventHandler<AccelerometerReadingEventArgs>(acelerometro_ReadingChanged);
                acelerometro.Start();
            }

            // With the 480x800 area this is (240, 758): centred, with the 64-pixel ship's bottom
            // edge 10 pixels above the screen bottom.
            posicion = new Vector2(game.GetResolucion().X / 2, game.GetResolucion().Y - resolucionNave.Y/2 - 10);
        }

        //Actualizar nave
        public override void Update(GameTime gameTime)
        {
            TouchPanel.EnabledGestures = GestureType.DoubleTap;

            // Every queued gesture is read each Update, so taps do not pile up for later frames.
            while (TouchPanel.IsGestureAvailable)
            {
                GestureSample gesto = TouchPanel.ReadGesture();

                switch (gesto.GestureType)
                {
                    case GestureType.DoubleTap:
                        game.GenerarDisparo();
                        break;
                }
            }

            // The move is tilt X times 10 per Update, not scaled by elapsed time, and is applied
            // only if the centre stays in 32 to 448; at X 445 with tilt 0.5 the move to 450 is
            // refused and the ship stays at 445 instead of stopping at 448.
            if (posicion.X + velocidadAcelerometro.X * 10 <= game.GetResolucion().X - resolucionNave.X / 2 && posicion.X - resolucionNave.X / 2 + velocidadAcelerometro.X * 10 >= 0)
                posicion = new Vector2(posicion.X + velocidadAcelerometro.X * 10, posicion.Y);
            else
                posicion = posicion;
        }

        //Metodo para controlar el estado del acelerometro
        void acelerometro_ReadingChanged(object sender, AccelerometerReadingEventArgs e)
        {
            velocidadAcelerometro = new Vector2((float)e.X, (float)e.Y);
        }

    }
}
