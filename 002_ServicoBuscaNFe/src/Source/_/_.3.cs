/*
 * Bundles six publicly writable instances, all created by the parameterless constructor, so one
 * object carries them together.
 */
using ConexoesDBODBC;
namespace 쎦
{
    public class 썩
    {

        public 쎃 쎍쌶;
        public 쌴 쎍썰;
        public 쎠 쎍쎒;
        public 쎘 쎍쌫;
        public 썻 쎍썊;
        public 쎩 쎍썷;
        public 썩()
        {
            쎍썰 = new 쌴();
            쎍쎒 = new 쎠();
            쎍쌫 = new 쎘();
            쎍썊 = new 썻();
            쎍썷 = new 쎩();
            쎍쌶 = new 쎃();
        }
    }
}
