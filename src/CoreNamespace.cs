/*
 * The Core namespace that several UI scripts import; the services they reach through Core.X live in
 * the static class Clicker.Core.
 */
namespace Core
{
}
