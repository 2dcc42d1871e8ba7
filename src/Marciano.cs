/*
 * Enemy that falls at 80 px/s plus a random extra, drifts sideways toward the ship and sidesteps
 * shots that come near its lower edge. After each drift and each sidestep its x is clamped so the
 * 100 px sprite stays within the screen width. FueraLimites reports when it has fully left through
 * the bottom.
 */
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;

namespace LiquiDAsteroids
{
    public class Marciano: Sprite
    {
        private Vector2 velocidad = new Vector2(0, 80);
        private Vector2 resolucionMarciano = new Vector2(100, 111);

        public Marciano(Ventanas.Juego.VentanaJuego game) : base(game, "Sprites/Enemigos/Marciano")
        {
            velocidad = new Vector2(velocidad.X, velocidad.Y + game.GenerarRandom(40));
        }

        public override void Initialize()
        {
            posicion = new Vector2(game.GenerarRandom((int)(game.GetResolucion().X - resolucionMarciano.X)) + resolucionMarciano.X / 2, 0 - resolucionMarciano.Y/2);
        }

        public override void Update(GameTime gameTime)
        {
            Vector2 resta = game.GetNave().GetPosicion() - posicion;
            resta.Normalize();

            // The unit vector toward the ship makes the sideways pull at most 20 px.
            velocidad.X = resta.X * 20;

            posicion.Y += velocidad.Y * (float)gameTime.ElapsedGameTime.TotalSeconds;
            // Only the vertical fall is scaled by elapsed time; the sideways step is added as is,
            // so it is up to 20 px per frame.
            posicion.X += velocidad.X;

            // This clamps the centre to the range 50 to width minus 50, e.g. 50 to 430 at width
            // 480.
            if (posicion.X < 0 + resolucionMarciano.X / 2)
            {
                posicion.X = resolucionMarciano.X / 2;
            }

            if (posicion.X > game.GetResolucion().X - resolucionMarciano.X / 2)
            {
                posicion.X = game.GetResolucion().X - resolucionMarciano.X / 2;
            }

            List<Sprites.Disparos.Disparo> disparos = this.game.GetListaDisparos();

            foreach(Sprites.Disparos.Disparo disparo in disparos)
            {
                // A shot counts as near when it lies within 45 px above or below the sprite's
                // lower edge (centre y + 55.5). Each such shot applies its own push within the
                // same frame.
                if((disparo.GetPosicion().Y > posicion.Y + resolucionMarciano.Y / 2 - 45) && (disparo.GetPosicion().Y < posicion.Y + resolucionMarciano.Y / 2 + 45))
                {
                    // Exact float equality: only a shot at precisely the same x takes this branch.
                    if(disparo.GetPosicion().X == this.posicion.X)
                    {
                        // A shot lined up with it: steps 30 px toward the middle of the screen, so
                        // the whole sprite stays on screen.
                        if (this.posicion.X <= this.game.GetResolucion().X / 2)
                            this.posicion.X += 30;
                        else
                            this.posicion.X -= 30;
                    }
                    else
                    {
                        Vector2 resta2 = disparo.GetPosicion() - posicion;
                        resta2.Normalize();

                        // Negating the vector from the marciano to the shot points away from the
                        // shot, e.g. a shot to its left pushes it right by up to 30 px.
                        resta2 = Vector2.Zero - resta2;

                        velocidad.X = resta2.X * 30;
                        posicion.X += velocidad.X;

                        // The sidestep can push it past an edge, so it is clamped again.
                        if (posicion.X < 0 + resolucionMarciano.X / 2)
                        {
                            posicion.X = resolucionMarciano.X / 2;
                        }

                        if (posicion.X > game.GetResolucion().X - resolucionMarciano.X / 2)
                        {
                            posicion.X = game.GetResolucion().X - resolucionMarciano.X / 2;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Metodo que devuelve si un marciano a salido de la ventana
        /// </summary>
        /// <returns>Si el marciano ha salido de la ventana</returns>
        public bool FueraLimites()
        {
            bool fuera = false;

            // This is true only once the top edge (centre y - 55.5) is below the screen height.
            if (posicion.Y - resolucionMarciano.Y / 2 > game.GetResolucion().Y)
            {
                fuera = true;
            }

            return fuera;
        }
    }
}
