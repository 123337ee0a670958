/*
 * Settings assets of the game: the icon set.
 */

namespace Clicker
{
    public class GameSettings
    {
        public Icons Icons = new Icons();
    }
}
