/*
 * An empty class with only a parameterless constructor and no state.
 */
using DraveLio.Interfaces.V1.Model;

namespace DraveLio.Model.Projects
{
    public class BrarerixB3Project
    {
        public BrarerixB3Project()
        {
        }
    }
}
