/*
 * Keeps the latest state object in a static field shared by every instance and thread. 썫 is true
 * only when a state is set and its 썼쎨 code is -5, -3, -8 or -6.
 */
using System;

namespace 쎦
{
	public class 쎞
    {
        private static 쎁 ioUltimoEstado;

        public const Int32 쎍쎨 = -999;

        public static 쎁 쎦()
        {
            return 쎞.ioUltimoEstado;
        }

        public static void 쎦(쎁 oEstado)
        {
            쎞.ioUltimoEstado = oEstado;
        }

        public Boolean 썫()
        {
            Boolean ret = false;
            if (쎦() != null)
            {
                if (쎦().썼쎨 == -5 || 쎦().썼쎨 == -3 || 쎦().썼쎨 == -8 || 쎦().썼쎨 == -6)
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }
            else
            {
                ret = false;
            }
            return ret;
        }
    }
}
