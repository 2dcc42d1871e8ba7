// Stand-in: the namespace of XNA's Xbox LIVE sign-in service (GamerServices), which MonoGame does
// not serve. The game names it in its usings and calls nothing in it, so it stays empty.
namespace Microsoft.Xna.Framework.GamerServices
{
}
