/*
 * Abstract base built on b that fills the fields ax, ay and ba from a status record and answers a
 * settings check, each in one of two ways depending on the global flag 쎦.l. When the flag is set,
 * data is looked up through bj or compared with bt[aw]. When it is not set, the entry bu[aw] is
 * read, or settings are loaded through br.
 */
using System;
using a;

namespace 쎦
{
	public abstract class 쌿 : b
	{
		protected const int 쌮썌 = -1;

		protected const int 쌮쎞 = 0;

		protected const int 쌮쎀 = 1;

		public 쌿(string name, int code, bool active, string description)
			: base(name, code, active, description)
		{
		}

		protected override void 썘()
		{
			if (global::쎦.쎦.l)
			{
				// The lookup key is a.j.썫쌵() followed by the text of 썯().
				쌺 status = bj.썼(a.j.썫쌵() + this.썯().ToString());
				ax = status.쎥();
				int statusCode = ax;
				switch (statusCode)
				{
				case 1:
				case 2:
					ay = status.쎍();
					break;
				case 3:
				case 6:
					// For status codes 3 and 6 with 쌮() equal to 4120, 썼() is used only when 쎂.쌳
					// of it differs from a.j.쎕(); every other case falls back to 썛().
					if (status.쌮() == 4120)
					{
						if (global::쎦.쎂.쌳(status.썼()) != a.j.쎕())
						{
							ay = status.썼();
						}
						else
						{
							ay = status.썛();
						}
					}
					else
					{
						ay = status.썛();
					}
					break;
				default:
					ay = status.쎍();
					break;
				}
				ba = status.쎍();
				return;
			}
			// This switch has no default branch, so for codes other than 1, 2, 3 and 6 ay keeps
			// its previous value.
			ax = bu[aw].쎊();
			switch (bu[aw].쎊())
			{
			case 1:
			case 2:
				ay = bu[aw].쎥();
				break;
			case 3:
			case 6:
				ay = bu[aw].썻();
				break;
			}
			ba = bu[aw].쎥();
		}

		/// <summary>
		/// Default hooks answer false; subclasses override them.
		/// </summary>
		protected virtual bool 쌳()
		{
			return false;
		}

		protected virtual bool 쎦(int value)
		{
			return false;
		}

		protected override int 썄()
		{
			return 1;
		}

		protected virtual bool 썓()
		{
			쎄 settings = null;
			if (global::쎦.쎦.l)
			{
				if (bt[aw].쎕().Equals(a.j.쎨()))
				{
					return true;
				}
			}
			else
			{
				// br.쎦 fills settings by reference using 쎓() as the key; if it stays null the
				// method returns false.
				br.쎦(this.쎓(), ref settings);
				if (settings != null && settings.썼썻)
				{
					return true;
				}
			}
			return false;
		}
	}
}
