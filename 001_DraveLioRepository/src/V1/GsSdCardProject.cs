/*
 * AGsProject subclass with no members of its own, only a public parameterless constructor.
 */
namespace DraveLio.Repository.V1 {
    public class GsSdCardProject : AGsProject {

        public GsSdCardProject() {
        }
    }
}
