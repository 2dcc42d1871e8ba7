using System;

namespace LiquiDAsteroids
{
    /// <summary>
    /// Arranque del juego en el escritorio.
    /// </summary>
    public static class Program
    {
        [STAThread]
        static void Main()
        {
            using (LiquiDAsteroids juego = CrearJuego())
            {
                juego.Run();
            }
        }

        /// <summary>
        /// Crea el juego con la entrada del teléfono puesta en marcha: el ratón como pantalla táctil y
        /// Escape como tecla Atrás.
        /// </summary>
        public static LiquiDAsteroids CrearJuego()
        {
            LiquiDAsteroids juego = new LiquiDAsteroids();
            juego.Components.Add(new EntradaTelefono(juego));
            return juego;
        }
    }
}
