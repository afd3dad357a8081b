/*
 * Plain holder of three strings and a bool, each read by a parameterless method and written by a
 * one-argument overload of the same name. It has no row mapping.
 */
namespace 쎦
{
    public class 썔
    {
        private string 쌮썛;

        public string 쎦()
        {
            return 쌮썛;
        }
        public void 쎦(string value)
        {
            쌮썛 = value;
        }
		
        private string 쌮쎍;

        public string 썫()
        {
            return 쌮쎍;
        }
        public void 썫(string value)
        {
            쌮쎍 = value;
        }
		
        private string 쌮쎖;

        /// <summary>
        /// In the version-choosing subclass of 썑, this value is passed to 썫 after a successful
        /// update call.
        /// </summary>
        public string 썛()
        {
            return 쌮쎖;
        }
        public void 썛(string value)
        {
            쌮쎖 = value;
        }
		
        private bool 쌮쌭;

        public bool 쎍()
        {
            return 쌮쌭;
        }
        /// <summary>
        /// This setter takes a bool and writes 쌮쌭, which 쎍() reads.
        /// </summary>
        public void 쎦(bool value)
        {
            쌮쌭 = value;
        }
		
    }
}
