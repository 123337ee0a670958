/*
 * The planets of the game.
 */
using System.Collections.Generic;

namespace Clicker
{
    public class PlanetsData
    {
        public List<PlanetData> planets;
    }
}
