/*
 * One planet.
 */
namespace Clicker
{
    public class PlanetData
    {
        public int id;
    }
}
