/*
 * Game-wide events; GameManager raises onUpdate once a frame.
 */
using System;

namespace Clicker
{
    public static class GlobalEvents
    {
        public static Action onUpdate;
    }
}
