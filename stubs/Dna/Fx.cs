// Stands in for the Dna framework: namespace Dna and its static class Fx, which the main module
// imports (using Dna; using static Dna.Fx;) without calling anything from them.
namespace Dna
{
    public static class Fx
    {
    }
}
