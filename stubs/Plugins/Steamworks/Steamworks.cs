// Stand-in for Facepunch.Steamworks (Steam client library): the game only imports the namespace.
namespace Facepunch.Steamworks
{
    internal static class Placeholder { }
}
