/*
 * Abstract base built on b for operations that send a request and read the reply. Subclasses
 * implement the send step, which yields an XmlNode or a RequisicaoResposta and reports a
 * WebException, a step that parses a node into a code and a count, and a per-key step. The base
 * keeps two decimal values, each with a setter that can log the new value. It also builds a text
 * from 쎥(), 쎓() and a formatted date, and queues log entries through bj.
 */
using System;
using System.Net;
using System.Xml;
using a;
using 썠;

namespace 쎦
{
	public abstract class 썳 : b
	{
		protected decimal 쌮썞;

		protected decimal 쌮쎣;

		protected const int 쌮썯 = 200;

		protected const int 쌮썠 = -1;

		protected const int 쌮썻 = 0;

		protected const int 쌮쎊 = 1;

		public 썳(string name, int code, bool active, string description)
			: base(name, code, active, description)
		{
		}

		protected abstract bool 쎦(ref XmlNode response, ref WebException error);

		protected abstract bool 쎦(ref Internet.RequisicaoResposta response, ref WebException error);

		protected abstract void 쎦(XmlNode node, ref int code, ref int count);

		protected abstract void 쎦(string key, decimal value, ref int status, string extra = "");

		protected virtual void 쎦(decimal value)
		{
		}

		protected virtual decimal 쎏()
		{
			return 0m;
		}

		protected override void 썼()
		{
			base.썼();
		}

		protected virtual bool 쎦(string text)
		{
			return false;
		}

		/// <summary>
		/// The setter logs through 쎦(string, int) with type 1 before storing the value; pass log as
		/// false to store it silently. 썫 does the same for 쌮썞.
		/// </summary>
		protected void 쎦(decimal value, bool log = true)
		{
			if (log)
			{
				this.쎦(a.j.썼썩() + Convert.ToString(value), 1);
			}
			쌮쎣 = value;
		}

		protected decimal 쌳()
		{
			return 쌮쎣;
		}

		protected void 썫(decimal value, bool log = true)
		{
			if (log)
			{
				this.쎦(a.j.썼썪() + Convert.ToString(value), 1);
			}
			쌮썞 = value;
		}

		protected decimal 썓()
		{
			return 쌮썞;
		}

		protected string 썐()
		{
			// Convert.ToDateTime throws FormatException if the text from a.j.썼쎆() is not a
			// parseable date.
			string dateText = Convert.ToDateTime(a.j.썼쎆()).ToString(a.j.썛쎂());
			return a.j.썼썡() + this.쎥().ToString() + a.j.쎥쎑() + this.쎓() + a.j.썼쌯() + dateText + a.j.썛썣();
		}

		protected void 쎦(string message, int type, decimal value)
		{
			// Each entry is stamped with local time at the moment it is queued.
			썲 entry = new 썲();
			entry.쎦(message);
			entry.쎦(value);
			entry.쎦(type);
			entry.쎦(DateTime.Now);
			bj.쎦(entry);
		}

		protected override void 썙()
		{
		}
	}
}
