/*
 * A stateless helper class of small utilities: string rewriting and formatting, Base64 and GZip
 * decoding, a mod-11 check-digit test, date and duration arithmetic, proxy setup, grid cell
 * styles, process termination and readers that pull single values out of XML documents. Most
 * methods stand alone, but a few build on each other: 쌵 feeds Base64-decoded bytes into the GZip
 * reader, 쎥(string) cleans its input with 썫(string) first, 쎖(string) combines 쌭 and 쎥, and the
 * path helpers start from 썫(). Literal text, regex patterns and XML names come from a.j and 썌, so
 * what is matched is fixed there and not here. The XML readers walk fixed element paths and try a
 * second tag when the first is absent, yielding a.j.쎕() when nothing matches. Only 쎥() reaches
 * shared state, through 쎦.썼.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;


namespace 쎦
{
    /// <summary>
    /// Holds no fields, so an instance can be created anywhere and its methods called in any order;
    /// the only cross-call state is what 쎥() reads and writes through 쎦.썼.
    /// </summary>
    public class 썡
    {
        public 썡()
        {
        }
        public String 쎦()
        {
            return System.Environment.MachineName;
        }
        public String 썫()
        {
            // BaseDirectory normally ends with a directory separator, so GetDirectoryName only
            // drops that trailing separator: a base of C:\app\ yields C:\app, the folder itself
            // rather than its parent.
            return System.IO.Path.GetDirectoryName(System.AppDomain.CurrentDomain.BaseDirectory.ToString());
        }
        /// <summary>
        /// Applies 23 replacements in a fixed sequence. Each Replace works on the output of the one
        /// before, so a later pair can act on text produced by an earlier one, and changing the
        /// order can change the result.
        /// </summary>
        public String 쎦(string text)
        {
            return text
    .Replace(a.j.썛쌽(), a.j.썛쎚())
    .Replace(a.j.썛썬(), a.j.썛썳())
    .Replace(a.j.썛쌿(), a.j.썛썀())
    .Replace(a.j.썛쎄(), a.j.썛쎐())
    .Replace(a.j.썛썥(), a.j.썛쎁())
    .Replace(a.j.썛썿(), a.j.썛썑())
    .Replace(a.j.썛썵(), a.j.썛쌾())
    .Replace(a.j.쎥(), a.j.썛쎌())
    .Replace(a.j.썛썦(), a.j.썛쎉())
    .Replace(a.j.썛썖(), a.j.썛썎())
    .Replace(a.j.썛쎋(), a.j.썛썸())
    .Replace(a.j.썛썢(), a.j.썛썆())
    .Replace(a.j.썛쌻(), a.j.썛썾())
    .Replace(a.j.썛썏(), a.j.썛쌱())
    .Replace(a.j.썛썜(), a.j.썛썃())
    .Replace(a.j.썛썟(), a.j.썛쎢())
    .Replace(a.j.썛썗(), a.j.썛쌲())
    .Replace(a.j.썛썈(), a.j.썛썅())
    .Replace(a.j.썛쎑(), a.j.썛쎜())
    .Replace(a.j.썛썶(), a.j.썛썂())
    .Replace(a.j.썛쎡(), a.j.쎍쎦())
    .Replace(a.j.쎍썫(), a.j.쎍썛())
    .Replace(a.j.쎍쎍(), a.j.쎍쎖());
        }

        /// <summary>
        /// Treats the bytes as a GZip stream and reads the whole decompressed content as UTF-8
        /// text. Data that is not valid GZip makes the stream throw; 쌵 is the caller that catches
        /// this.
        /// </summary>
        public string 쎦(byte[] data)
        {
            using (MemoryStream memory = new MemoryStream(data))
            {
                using (GZipStream gzip = new GZipStream(memory, CompressionMode.Decompress))
                {
                    using (StreamReader reader = new StreamReader(gzip, UTF8Encoding.UTF8))
                    {
                        return reader.ReadToEnd();
                    }
                }
            }
        }

        /// <summary>
        /// A new Regex is built from the a.j.쎍쌭() pattern on each call, and every match is replaced
        /// with a.j.쎕(); 쎥(string) relies on this to shape its input before counting characters.
        /// </summary>
        public String 썫(string text)
        {
            Regex regex = new Regex(a.j.쎍쌭());
            return regex.Replace(text, a.j.쎕());
        }
        public string 썛(string text)
        {
            return 쎂.썛(text);
        }
        /// <summary>
        /// Returns only the root element; LoadXml throws XmlException on malformed text, and the
        /// caller gets no handle on the owning document besides the node's OwnerDocument.
        /// </summary>
        public XmlNode 쎍(string xml)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(xml);
            return document.DocumentElement;
        }
        /// <summary>
        /// Unlike 쎍(string), this returns the whole document; whitespace nodes are kept only when
        /// preserveWhitespace is true.
        /// </summary>
        public XmlDocument 쎦(string xml, bool preserveWhitespace = false)
        {
            XmlDocument document = new XmlDocument { PreserveWhitespace = preserveWhitespace };
            document.LoadXml(xml);
            return document;
        }
        public Boolean 쎖(String document)
        {
            // The single | evaluates both checks every time, so 쎥 runs even when 쌭 has already
            // returned true.
            return 쌭(document) | 쎥(document);
        }
        public Boolean 쌭(String document)
        {
            return 쎂.쌮(document);
        }
        /// <summary>
        /// Mod-11 check over exactly 11 characters after cleaning by 썫(string); any other length is
        /// false. Each character must parse as a digit, else Int32.Parse throws.
        /// </summary>
        public Boolean 쎥(String document)
        {
            Int64 firstSum = 0;
            Int64 secondSum = 0;
            String digits = this.썫(document);
            Int32[] weights = { 11, 10, 9, 8, 7, 6, 5, 4, 3, 2 };
            Boolean valid = false;
            if (digits.Length == 11)
            {
                // The loop stops at index 8 and uses weights[i + 1], so the first nine digits are
                // weighted 10 down to 2. Example: if they weigh to 295, then 295 % 11 = 9 and the
                // expected tenth digit is 11 - 9 = 2.
                for (Int32 i = 0; i < weights.Length - 1; i++)
                {
                    firstSum = firstSum + Int32.Parse(digits[i].ToString()) * Int32.Parse(weights[i + 1].ToString());
                }
                firstSum %= 11;
                // A remainder of 0 or 1 maps to check digit 0; any other remainder r maps to 11 -
                // r, so the result is always one digit.
                firstSum = (firstSum < 2) ? 0 : 11 - firstSum;
                if (firstSum.ToString() == digits.Substring(9, 1))
                {
                    // The second check weights the first ten digits, including the one just
                    // verified, with 11 down to 2, and is only reached when the first check digit
                    // matched.
                    for (Int32 j = 0; j < weights.Length; j++) { secondSum = secondSum + Int32.Parse(digits[j].ToString()) * Int32.Parse(weights[j].ToString()); }
                    secondSum %= 11;
                    secondSum = secondSum < 2 ? 0 : 11 - secondSum;
                    valid = secondSum.ToString() == digits.Substring(10, 1);
                }
            }
            return valid;
        }
        public String 쌮(String text)
        {
            // Returns the first match of a.j.쎍쎥(); with no match, Match.Value is String.Empty, so
            // the caller never gets null.
            return Regex.Match(text, a.j.쎍쎥()).Value;
        }
        /// <summary>
        /// Same pattern as 쌮 but collects every match in order of appearance; no match gives an
        /// empty array, and repeated values are kept.
        /// </summary>
        public String[] 썼(String text)
        {
            List<String> documents = new List<String>();
            foreach (Match match in Regex.Matches(text, a.j.쎍쎥()))
            {
                documents.Add(match.Value);
            }
            return documents.ToArray();
        }
        /// <summary>
        /// True when the upper-cased text contains any of the 14 names, or contains the single
        /// period name while yearSpan exceeds 1.
        /// </summary>
        public Boolean 쎦(String text, DateTime startDate, DateTime endDate)
        {
            Int32 startYear, yearSpan;
            String[] names = { a.j.쎍쌮(), a.j.쎍썼(), a.j.쎍썝(), a.j.쎍썤(), a.j.쎍썙(), a.j.쎍쎙(), a.j.쎍썴(), a.j.쎍쌵(), a.j.쎍썒(), a.j.쎍쎗(), a.j.쎍쎕(), a.j.쎍썄(), a.j.쎍썘(), a.j.쎍쎟() };
            String[] periodNames = { a.j.쎍쎏() };
            // Both dates are formatted with a.j.쎍쌳() and parsed as integers before any search; if
            // that format does not yield an integer, Int32.Parse throws even when a name would
            // have matched.
            startYear = Int32.Parse(startDate.ToString(a.j.쎍쌳()));
            yearSpan = Int32.Parse(endDate.ToString(a.j.쎍쌳())) - startYear;

            for (Int32 i = 0; i < names.Length; i++)
            {
                // Both sides go through culture-sensitive ToUpper, so the match ignores case under
                // the current culture.
                if (text.ToUpper().Contains(names[i].ToUpper()))
                {
                    return true;
                }
            }
            for (Int32 j = 0; j < periodNames.Length; j++)
            {
                // Example: integers 5 and 7 from the two dates give yearSpan 2, so a period-name
                // match returns true; a span of 0 or 1 ignores the period name.
                if (text.ToUpper().Contains(periodNames[j].ToUpper()) && (yearSpan > 1))
                {
                    return true;
                }
            }
            return false;
        }
        public Boolean 썝(String text)
        {
            // Convert.ToBoolean accepts only the strings true and false, after lowering; anything
            // else throws FormatException, and null throws before the conversion from ToLower.
            return Convert.ToBoolean(text.ToLower());
        }
        public Boolean 쎦(String text, ref String key)
        {
            // key is written only on a match; when this returns false, the caller's key keeps its
            // previous value. The pattern is evaluated twice, once to test and once to extract.
            if (Regex.IsMatch(text, a.j.쎍썓()))
            {
                key = Regex.Match(text, a.j.쎍썓()).Value;
                return true;
            }
            return false;
        }

        public string 쎦(string text, Int32 mode = 0)
        {
            return 쎂.쎦(text, mode);
        }

        /// <summary>
        /// Needs at least 13 characters: it splits indexes 0-2, 3-6, 7-11 and 12 into groups joined
        /// by a.j.썌() and a.j.썫썞(). Shorter input throws ArgumentOutOfRangeException, and
        /// characters past index 12 are dropped.
        /// </summary>
        public String 썤(String text)
        {
            return text.Substring(0, 3) +
            a.j.썌() + text.Substring(3, 4) +
            a.j.썌() + text.Substring(7, 5) +
            a.j.썫썞() + text.Substring(12, 1);
        }
        public String 썙(String text)
        {
            // Undoes formatting like 썤 by replacing each of three separators with a.j.쎕(),
            // wherever they occur in the text.
            return text.Replace(a.j.썌(), a.j.쎕()).Replace(a.j.썛썿(), a.j.쎕()).Replace(a.j.썫썞(), a.j.쎕());
        }
        public DateTime 쎦(Int32 month, Int32 year)
        {
            // Builds the first day of the given month; month outside 1-12 or an invalid year
            // throws ArgumentOutOfRangeException.
            return new DateTime(year, month, 1);
        }
        public Int32 썫(Int32 value, Int32 divisor)
        {
            // Floored modulo: the result follows the sign of the divisor, unlike C#'s % operator.
            // Example: value -7, divisor 3 gives -7/3 = -2.33, floor -3, -3 * 3 = -9, and -7 -
            // (-9) = 2, where -7 % 3 would give -1.
            return value - (Int32)(Math.Floor(((Double)value / (Double)divisor)) * divisor);
        }
        public String 쎙(String key)
        {
            // A 50-character key is taken to be already formatted and is returned unchanged.
            if (key.Length == 50)
            {
                return key;
            }
            // Any other length is cut into 17 groups covering exactly indexes 0-43 and joined by
            // separators from a.j; fewer than 44 characters throws ArgumentOutOfRangeException,
            // and characters after index 43 are dropped.
            return key.Substring(0, 2) +
             a.j.썫썞() + key.Substring(2, 2) +
             a.j.썛썿() + key.Substring(4, 2) +
             a.j.썫썞() + key.Substring(6, 2) +
             a.j.썌() + key.Substring(8, 3) +
             a.j.썌() + key.Substring(11, 3) +
             a.j.썛썿() + key.Substring(14, 4) +
             a.j.썫썞() + key.Substring(18, 2) +
             a.j.썫썞() + key.Substring(20, 2) +
             a.j.썫썞() + key.Substring(22, 3) +
             a.j.썫썞() + key.Substring(25, 3) +
             a.j.썌() + key.Substring(28, 3) +
             a.j.썌() + key.Substring(31, 3) +
             a.j.썫썞() + key.Substring(34, 3) +
             a.j.썌() + key.Substring(37, 3) +
             a.j.썌() + key.Substring(40, 3) +
             a.j.썫썞() + key.Substring(43, 1);
        }
        public DateTime 쎦(TimeSpan time)
        {
            // Adds the span to today's midnight; a span of 24 hours or more lands on a later day,
            // and a negative one on an earlier day.
            return System.DateTime.Now.Date + time;
        }
        public TimeSpan 쎦(DateTime date)
        {
            return date.TimeOfDay;
        }
        public Boolean 썴(String text)
        {
            // Null, empty or blank text is always false; otherwise the culture-sensitive
            // upper-cased text must equal a.j.쎨() exactly.
            if (!String.IsNullOrWhiteSpace(text))
            {
                if (text.ToUpper().Equals(a.j.쎨())) { return true; }
            }
            return false;
        }
        /// <summary>
        /// Counts seconds from start to end, working on date and time-of-day separately instead of
        /// subtracting the two DateTimes.
        /// </summary>
        public Int32 쎦(DateTime start, DateTime end)
        {
            Int32 seconds = 0;
            Int32 days = 0;
            DateTime startDate = start.Date;
            DateTime endDate = end.Date;
            TimeSpan startTime = start.TimeOfDay;
            TimeSpan endTime = end.TimeOfDay;
            TimeSpan span;
            if (startDate == endDate)
            {
                // Same calendar day: plain difference of the times, negative when end is earlier
                // in the day. Convert.ToInt32 rounds fractional seconds to the nearest whole
                // number.
                span = endTime.Subtract(startTime);
                seconds = Convert.ToInt32(span.TotalSeconds);
            }
            else
            {
                // End on a later day: seconds from start to the time parsed from a.j.쎍쎛(), plus a
                // full 86400 for each whole day in between, plus seconds from the time parsed from
                // a.j.쎍썐() to end, plus 1.
                if (startDate < endDate)
                {
                    span = TimeSpan.Parse(a.j.쎍쎛());
                    span = span.Subtract(startTime);
                    seconds = Convert.ToInt32(span.TotalSeconds);
                    span = endDate.Subtract(startDate);
                    // The whole days exclude both end dates: dates two days apart give 2 - 1 = 1
                    // day, adding 86400; consecutive dates give 0 and add nothing.
                    days = Convert.ToInt32(span.TotalDays) - 1;
                    if (days > 0)
                    {
                        seconds = seconds + (86400 * days);
                    }
                    span = endTime.Subtract(TimeSpan.Parse(a.j.쎍썐()));
                    seconds = seconds + Convert.ToInt32(span.TotalSeconds) + 1;
                }
                else
                {
                    // End on an earlier day: the same pieces with the two parsed times swapped, so
                    // the total comes out negative.
                    span = TimeSpan.Parse(a.j.쎍썐());
                    span = span.Subtract(startTime);
                    seconds = Convert.ToInt32(span.TotalSeconds);
                    span = endDate.Subtract(startDate);
                    // Adding 1 to a negative day difference means dates one day apart give 0 and
                    // keep only the first term, while dates two days apart give -1, adding -86400
                    // plus the end-time term.
                    days = Convert.ToInt32(span.TotalDays) + 1;
                    if (days < 0)
                    {
                        seconds = seconds + (86400 * days);
                        span = endTime.Subtract(TimeSpan.Parse(a.j.쎍쎛()));
                        seconds = seconds + Convert.ToInt32(span.TotalSeconds) - 1;
                    }
                }
            }

            return seconds;
        }
        /// <summary>
        /// Builds an authenticated proxy. The host is first given the a.j.썛쎤() prefix when it lacks
        /// a.j.썛쌺(), and any a.j.쎍썱() in it is replaced by that same prefix.
        /// </summary>
        public WebProxy 쎦(String host, Int32 port, String user, String password)
        {
            if (!host.Contains(a.j.썛쌺()))
            {
                host = a.j.썛쎤() + host;
            }
            if (host.Contains(a.j.쎍썱()))
            {
                host = host.Replace(a.j.쎍썱(), a.j.썛쎤());
            }

            // The address text comes from formatting a.j.쎍쌷() with host and port; text that is not
            // a valid URI makes the Uri constructor throw UriFormatException.
            Uri address = new Uri(String.Format(a.j.쎍쌷(), host, port));
            ICredentials credentials = new NetworkCredential(user, password);
            // The true argument bypasses the proxy for local addresses, and null means no extra
            // bypass list; the credentials are sent to the proxy itself.
            return new WebProxy(address, true, null, credentials);
        }

        /// <summary>
        /// Base64 text is decoded and then GZip-decompressed through 쎦(byte[]). Any failure in
        /// either step goes to 썝.썫 with the a.j.쎍쎓() prefix, and a.j.쎕() is returned instead of
        /// throwing.
        /// </summary>
        public String 쌵(String text)
        {
            try
            {
                byte[] data = Convert.FromBase64String(text);
                return this.쎦(data);
            }
            catch (Exception ex)
            {
                global::쎦.썝.썫(a.j.쎍쎓() + ex.Message);
                return a.j.쎕();
            }
        }
        public Boolean 썒(String text)
        {
            // A new Regex is built from a.j.쎍썞() per call; the result is simply whether any part
            // of the text matches.
            Regex regex = new Regex(a.j.쎍썞());

            if (regex.IsMatch(text))
            {
                return true;
            }

            return false;
        }

        public String 쎗(String text)
        {
            // UTF-8 bytes to Base64; 쎕 is its inverse, so 쎕(쎗(s)) returns s for any non-null
            // string.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        public String 쎕(String text)
        {
            // Unlike 쌵, nothing is caught here: text that is not valid Base64 throws
            // FormatException, and no decompression is done.
            byte[] data = Convert.FromBase64String(text);
            return Encoding.UTF8.GetString(data);
        }
        public String 썄(String text)
        {
            // Only null is replaced by a.j.쎕(); every other value, blank included, is returned as
            // is.
            if (text == null)
            {
                text = a.j.쎕();
            }
            return text;
        }
        public Int32 썘(String text)
        {
            Int32 value = 0;
            if (text != null)
            {
                // Null gives 0 without calling Convert; non-numeric text throws FormatException
                // and values beyond Int32 throw OverflowException.
                value = Convert.ToInt32(text);
            }
            return value;
        }
        /// <summary>
        /// Builds one text from every a.j marker found in the message, checked in a fixed order,
        /// and returns true when that text differs from a.j.쎕(). Many markers are the same ones
        /// replaced in 쎦(string).
        /// </summary>
        public Boolean 썫(String message, ref String description)
        {
            description = a.j.쎕();
            // IndexOf(string) compares with the current culture; the reported pieces follow the
            // order of these checks, not where the markers appear in the message.
            if (message.IndexOf(a.j.썛썏()) >= 0)
            {
                description = description + a.j.쎍쎣();
            }
            if (message.IndexOf(a.j.쎍썯()) >= 0)
            {
                // Each marker has two texts: the second is used when nothing has been added yet,
                // the first when description already holds a piece. Example: if only the markers
                // for the 쎍썯 and 썛쌽 checks occur, description is a.j.쎍썠() followed by a.j.쎍썌().
                description = description + (description.Length > 0 ? a.j.쎍썻() : a.j.쎍썠());
            }
            if (message.IndexOf(a.j.썛쌽()) >= 0)
            {
                description = description + (description.Length > 0 ? a.j.쎍썌() : a.j.쎍쎊());
            }
            if (message.IndexOf(a.j.썛썬()) >= 0)
            {
                description = description + (description.Length > 0 ? a.j.쎍쎀() : a.j.쎍쎞());
            }
            if (message.IndexOf(a.j.쎍쎨()) >= 0)
            {
                description = description + (description.Length > 0 ? a.j.쎍썍() : a.j.쎍썁());
            }
            if (message.IndexOf(a.j.썛썜()) >= 0)
            {
                description = description + (description.Length > 0 ? a.j.쎍썪() : a.j.쎍썩());
            }
            if (message.IndexOf(a.j.썛썟()) >= 0)
            {
                description = description + (description.Length > 0 ? a.j.쎍썡() : a.j.쎍쎆());
            }
            if (message.IndexOf(a.j.썫썪()) >= 0)
            {
                description = description + (description.Length > 0 ? a.j.쎍쎩() : a.j.쎍쌯());
            }
            if (message.IndexOf(a.j.썛썵()) >= 0)
            {
                description = description + (description.Length > 0 ? a.j.쎍쌴() : a.j.쎍쎠());
            }
            if (message.IndexOf(a.j.썛썢()) >= 0)
            {
                description = description + (description.Length > 0 ? a.j.쎍쎘() : a.j.쎍쎃());
            }
            if (message.IndexOf(a.j.썛쌻()) >= 0)
            {
                description = description + (description.Length > 0 ? a.j.쎍쎔() : a.j.쎍쎂());
            }
            if (message.IndexOf(a.j.썛썖()) >= 0)
            {
                description = description + (description.Length > 0 ? a.j.쎍쎅() : a.j.쎍썮());
            }
            if (message.IndexOf(a.j.썛썿()) >= 0)
            {
                description = description + (description.Length > 0 ? a.j.쎍쎒() : a.j.쎍썰());
            }
            if (message.IndexOf(a.j.썛쎄()) >= 0)
            {
                description = description + (description.Length > 0 ? a.j.쎍썊() : a.j.쎍쌫());
            }
            if (message.IndexOf(a.j.썛썗()) >= 0)
            {
                description = description + (description.Length > 0 ? a.j.쎍쌶() : a.j.쎍썷());
            }
            if (message.IndexOf(a.j.썫쌫()) >= 0)
            {
                description = description + (description.Length > 0 ? a.j.쎍쌹() : a.j.쎍썽());
            }
            return description != a.j.쎕();
        }
        /// <summary>
        /// The two cell styles differ only in BackColor (Window here, ButtonFace in 쎍). The
        /// Color.Empty entries leave those colours unset, so they fall back to the containing grid
        /// style.
        /// </summary>
        public DataGridViewCellStyle 썛()
        {
            return new DataGridViewCellStyle { BackColor = System.Drawing.SystemColors.Window, ForeColor = Color.Empty, SelectionBackColor = Color.Empty, SelectionForeColor = Color.Empty };
        }
        public DataGridViewCellStyle 쎍()
        {
            return new DataGridViewCellStyle { BackColor = System.Drawing.SystemColors.ButtonFace, ForeColor = Color.Empty, SelectionBackColor = Color.Empty, SelectionForeColor = Color.Empty };
        }
        public String 쎦(Boolean withFolder)
        {
            // a.j.쎍썇() alone, or followed by the application folder from 썫() when withFolder is
            // true; nothing is inserted between them.
            String path = a.j.쎍썇();
            if (withFolder)
            {
                path = path + this.썫();
            }
            return path;
        }
        public String 쎖()
        {
            // Application folder from 썫() joined directly to a.j.쎍썉(); 쌭() does the same with
            // a.j.쎍쌸().
            return this.썫() + a.j.쎍썉();
        }
        public String 쌭()
        {
            return this.썫() + a.j.쎍쌸();
        }
        public void 쎟(String processName)
        {
            // GetProcessesByName expects the name without its extension and returns an empty array
            // when nothing matches, so the loop then does nothing.
            System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcessesByName(processName);
            foreach (System.Diagnostics.Process process in processes)
            {
                // Kill is not guarded: a process that cannot be ended, for example one that has
                // already exited or is not accessible, throws and stops the loop before the
                // remaining processes.
                process.Kill();
            }
        }
        public Boolean 쎦(Int32 flag, String first, String second)
        {
            // String == compares ordinally, so the result is true only for flag 1 and identical
            // text; 썫(Int32, String, String) returns the same value for the same arguments.
            return first == second && flag == 1;
        }
        public Int32 쎦(XmlDocument xml, Int32 type)
        {
            // Type 1 reads the first 썌.썫썎 element as an integer, throwing when it is missing or
            // not numeric. Type 4 always gives 2, types 2 and 3 give 1, and any other type gives
            // 0.
            Int32 result = 0;
            switch (type)
            {
                case 1:
                    result = Convert.ToInt32(xml.GetElementsByTagName(썌.썫썎)[0].InnerText);
                    break;
                case 4:
                    result = 2;
                    break;
                case 2:
                case 3:
                    result = 1;
                    break;
            }
            return result;
        }
        public Boolean 쎦(XmlDocument xml, String value)
        {
            Boolean found = false;
            // Only the first 썌.썫썏 element whose whole InnerText equals value matters; the search
            // stops there, and no such element gives false.
            foreach (Object node in xml.DocumentElement.GetElementsByTagName(썌.썫썏))
            {
                found = ((XmlNode)node).InnerText == value;
                if (found)
                {
                    return found;
                }
            }
            return found;
        }
        public Boolean 썫(Int32 flag, String first, String second)
        {
            Boolean result = false;
            if (first == second && flag == 1)
            {
                result = true;
            }
            return result;
        }
        public String 쎦(XmlDocument xml, Int32 type, Int32 mode = 0)
        {
            String result = a.j.쎕();
            // XmlNodeList's indexer returns null past the end, which is what the [0] != null
            // checks rely on. With mode 3, type 3 prefers 썌.썫썈 over 썌.썫쎑, and other types prefer
            // 썌.썫쌲 over 썌.썫썅.
            if (mode == 3)
            {
                if (type == 3)
                {
                    if (xml.GetElementsByTagName(썌.썫썈)[0] != null)
                    {
                        result = xml.GetElementsByTagName(썌.썫썈)[0].InnerText;
                    }
                    else
                    {
                        if (xml.GetElementsByTagName(썌.썫쎑)[0] != null)
                        {
                            result = xml.GetElementsByTagName(썌.썫쎑)[0].InnerText;
                        }
                    }
                }
                else
                {
                    if (xml.GetElementsByTagName(썌.썫쌲)[0] != null)
                    {
                        result = xml.GetElementsByTagName(썌.썫쌲)[0].InnerText;
                    }
                    else
                    {
                        if (xml.GetElementsByTagName(썌.썫썅)[0] != null)
                        {
                            result = xml.GetElementsByTagName(썌.썫썅)[0].InnerText;
                        }
                    }
                }
            }
            else
            {
                switch (type)
                {
                    case 1:
                    case 4:
                        // When the root is named a.j.쎍썣(), the search is limited to direct
                        // children of the first a.j.쎍썋() element, which must exist or the child
                        // lookup throws NullReferenceException. Otherwise the first 썌.썫쌾, then
                        // 썌.썫쎌, anywhere in the document is used.
                        if (xml.DocumentElement.Name == a.j.쎍썣())
                        {
                            if (xml.GetElementsByTagName(a.j.쎍썋())[0][썌.썫쌾] != null)
                            {
                                result = xml.GetElementsByTagName(a.j.쎍썋())[0][썌.썫쌾].InnerText;
                            }
                            else
                            {
                                if (xml.GetElementsByTagName(a.j.쎍썋())[0][썌.썫쎌] != null)
                                {
                                    result = xml.GetElementsByTagName(a.j.쎍썋())[0][썌.썫쎌].InnerText;
                                }
                            }
                        }
                        else
                        {
                            if (xml.GetElementsByTagName(썌.썫쌾)[0] != null)
                            {
                                result = xml.GetElementsByTagName(썌.썫쌾)[0].InnerText;
                            }
                            else
                            {
                                if (xml.GetElementsByTagName(썌.썫쎌)[0] != null)
                                {
                                    result = xml.GetElementsByTagName(썌.썫쎌)[0].InnerText;
                                }
                            }
                        }
                        break;
                    case 2:
                        // The string indexer picks the first child element with that name and
                        // returns null when there is none, so each link in this chain must exist;
                        // the value is then searched inside the a.j.쎍썋() element, a.j.썫썆() first,
                        // a.j.썫쌻() second.
                        if (xml[a.j.썛썒()][a.j.쎍썲()][a.j.쎍쎧()][a.j.쎍썋()].GetElementsByTagName(a.j.썫썆())[0] != null)
                        {
                            result = xml[a.j.썛썒()][a.j.쎍썲()][a.j.쎍쎧()][a.j.쎍썋()].GetElementsByTagName(a.j.썫썆())[0].InnerText;
                        }
                        else
                        {
                            if (xml[a.j.썛썒()][a.j.쎍썲()][a.j.쎍쎧()][a.j.쎍썋()].GetElementsByTagName(a.j.썫쌻())[0] != null)
                            {
                                result = xml[a.j.썛썒()][a.j.쎍썲()][a.j.쎍쎧()][a.j.쎍썋()].GetElementsByTagName(a.j.썫쌻())[0].InnerText;
                            }
                        }
                        break;
                    case 3:
                        // Same lookup as type 2 but along a shorter chain starting at a.j.쎍쌬();
                        // any type other than 1 to 4 leaves the result at a.j.쎕().
                        if (xml[a.j.쎍쌬()][a.j.쎍쎇()][a.j.쎍썋()].GetElementsByTagName(a.j.썫썆())[0] != null)
                        {
                            result = xml[a.j.쎍쌬()][a.j.쎍쎇()][a.j.쎍썋()].GetElementsByTagName(a.j.썫썆())[0].InnerText;
                        }
                        else
                        {
                            if (xml[a.j.쎍쌬()][a.j.쎍쎇()][a.j.쎍썋()].GetElementsByTagName(a.j.썫쌻())[0] != null)
                            {
                                result = xml[a.j.쎍쌬()][a.j.쎍쎇()][a.j.쎍썋()].GetElementsByTagName(a.j.썫쌻())[0].InnerText;
                            }
                        }
                        break;
                }
            }
            return result;
        }
        public String 썫(XmlDocument xml, Int32 type)
        {
            String result = a.j.쎕();
            String nodeName = a.j.쎕();
            switch (type)
            {
                case 1:
                    // The whole path down to a.j.쎍쌰() must exist; within it, 썌.썫썦 is preferred,
                    // then 썌.썫쎉, else a.j.쎕().
                    if (xml[a.j.쎍썣()][a.j.쎍썕()][a.j.쎍썚()][a.j.쎍쌰()].GetElementsByTagName(썌.썫썦)[0] != null)
                    {
                        result = xml[a.j.쎍썣()][a.j.쎍썕()][a.j.쎍썚()][a.j.쎍쌰()].GetElementsByTagName(썌.썫썦)[0].InnerText;
                    }
                    else
                    {
                        if (xml[a.j.쎍썣()][a.j.쎍썕()][a.j.쎍썚()][a.j.쎍쌰()].GetElementsByTagName(썌.썫쎉)[0] != null)
                        {
                            result = xml[a.j.쎍썣()][a.j.쎍썕()][a.j.쎍썚()][a.j.쎍쌰()].GetElementsByTagName(썌.썫쎉)[0].InnerText;
                        }
                        else
                        {
                            result = a.j.쎕();
                        }
                    }
                    break;
                case 2:
                    // The integer comes from the first a.j.쎍쎝() element under either the a.j.쎍썭()
                    // child or the a.j.쎍썺() child; with neither child present, it stays 0.
                    Int32 status = 0;
                    if (xml[a.j.썛썒()][a.j.쎍썲()][a.j.쎍쎧()][a.j.쎍쎎()][a.j.쎍썭()] != null)
                    {
                        status = Convert.ToInt32(xml[a.j.썛썒()][a.j.쎍썲()][a.j.쎍쎧()][a.j.쎍쎎()][a.j.쎍썭()].GetElementsByTagName(a.j.쎍쎝())[0].InnerText);
                    }
                    else
                    {
                        if (xml[a.j.썛썒()][a.j.쎍썲()][a.j.쎍쎧()][a.j.쎍쎎()][a.j.쎍썺()] != null)
                        {
                            status = Convert.ToInt32(xml[a.j.썛썒()][a.j.쎍썲()][a.j.쎍쎧()][a.j.쎍쎎()][a.j.쎍썺()].GetElementsByTagName(a.j.쎍쎝())[0].InnerText);
                        }
                    }
                    // The integer picks which child holds the value. Example: 3 selects a.j.쎍쌰(),
                    // the same last link used by type 1. Values outside 0-4 leave nodeName as
                    // a.j.쎕().
                    switch (status)
                    {
                        case 0:
                            nodeName = a.j.쎍쎈();
                            break;
                        case 1:
                            nodeName = a.j.쎍써();
                            break;
                        case 2:
                            nodeName = a.j.쎍쌪();
                            break;
                        case 3:
                            nodeName = a.j.쎍쌰();
                            break;
                        case 4:
                            nodeName = a.j.쎍썺();
                            break;
                    }
                    // For 0 to 3 the chosen node sits directly under the a.j.쎍쎧() element; for 4
                    // it sits one level deeper under a.j.쎍쎎(). In both cases a.j.썫썆() is tried
                    // before a.j.썫쌻().
                    if (status != 4)
                    {
                        if (xml[a.j.썛썒()][a.j.쎍썲()][a.j.쎍쎧()][nodeName].GetElementsByTagName(a.j.썫썆())[0] != null)
                        {
                            result = xml[a.j.썛썒()][a.j.쎍썲()][a.j.쎍쎧()][nodeName].GetElementsByTagName(a.j.썫썆())[0].InnerText;
                        }
                        else
                        {
                            if (xml[a.j.썛썒()][a.j.쎍썲()][a.j.쎍쎧()][nodeName].GetElementsByTagName(a.j.썫쌻())[0] != null)
                            {
                                result = xml[a.j.썛썒()][a.j.쎍썲()][a.j.쎍쎧()][nodeName].GetElementsByTagName(a.j.썫쌻())[0].InnerText;
                            }
                        }
                    }
                    else
                    {

                        if (xml[a.j.썛썒()][a.j.쎍썲()][a.j.쎍쎧()][a.j.쎍쎎()][nodeName].GetElementsByTagName(a.j.썫썆())[0] != null)
                        {
                            result = xml[a.j.썛썒()][a.j.쎍썲()][a.j.쎍쎧()][a.j.쎍쎎()][nodeName].GetElementsByTagName(a.j.썫썆())[0].InnerText;
                        }
                        else
                        {
                            if (xml[a.j.썛썒()][a.j.쎍썲()][a.j.쎍쎧()][a.j.쎍쎎()][nodeName].GetElementsByTagName(a.j.썫쌻())[0] != null)
                            {
                                result = xml[a.j.썛썒()][a.j.쎍썲()][a.j.쎍쎧()][a.j.쎍쎎()][nodeName].GetElementsByTagName(a.j.썫쌻())[0].InnerText;
                            }
                        }
                    }
                    break;
                case 3:
                    // Type 3 is the only branch that catches errors: a missing link anywhere in
                    // the path yields a.j.쎕() instead of an exception.
                    try
                    {
                        if (xml[a.j.쎍쌬()][a.j.쎍쎇()][a.j.쎍썧()][a.j.쎍쌺()][a.j.쎍쎝()].GetElementsByTagName(a.j.썫썆())[0] != null)
                        {
                            result = xml[a.j.쎍쌬()][a.j.쎍쎇()][a.j.쎍썧()][a.j.쎍쌺()][a.j.쎍쎝()].GetElementsByTagName(a.j.썫썆())[0].InnerText;
                        } 
                        else
                        {
                            if (xml[a.j.쎍쌬()][a.j.쎍쎇()][a.j.쎍썧()][a.j.쎍쌺()][a.j.쎍쎝()].GetElementsByTagName(a.j.썫쌻())[0] != null)
                            {
                                result = xml[a.j.쎍쌬()][a.j.쎍쎇()][a.j.쎍썧()][a.j.쎍쌺()][a.j.쎍쎝()].GetElementsByTagName(a.j.썫쌻())[0].InnerText;
                            } 
                        } 
                    }
                    catch (Exception)
                    {
                        result = a.j.쎕();
                    }
                    break;
            }
            return result;
        }
        public String 썛(XmlDocument xml, Int32 type)
        {
            String result = a.j.쎕();
            switch (type)
            {
                case 1:
                    // No null check: when the element is absent, [0] is null and reading InnerText
                    // throws NullReferenceException; any type other than 1 or 2 gives a.j.쎕().
                    result = xml.GetElementsByTagName(썌.썫썗)[0].InnerText;
                    break;
                case 2:
                    result = xml.GetElementsByTagName(a.j.썛썄())[0].InnerText;
                    break;
            }
            return result;
        }
        public Boolean 쎦(Int32 flag, String reference, String first, String second)
        {
            Boolean result = false;
            // True only for flag 0 with first and second equal and different from reference, all
            // compared ordinally.
            if (flag == 0 && first == second && first != reference)
            {
                result = true;
            }
            return result;
        }
        /// <summary>
        /// Maps a two-character value to a fixed integer code by switching on its second character
        /// and then comparing the whole value against the a.j constants for that character.
        /// </summary>
        public Int32 쎏(String state)
        {
            Int32 code = 0;
            if (state != null)
            {
                Int32 length = state.Length;
                // Null, any length other than 2, an unlisted second character or a failed
                // comparison all give 0. The cases list only upper-case letters and the
                // comparisons are exact, so lower-case input would get 0 unless an a.j constant is
                // itself lower-case.
                if (length == 2)
                {
                    switch (state[1])
                    {
                        case 'O':
                            if (state == a.j.쎍쎤())
                            {
                                code = 11;
                                break;
                            }
                            if (state == a.j.쎍썔())
                            {
                                code = 17;
                                break;
                            }
                            if (state == a.j.쎍쌼())
                            {
                                code = 52;
                                break;
                            }
                            break;
                        case 'C':
                            // Example: a value whose second character is C is compared only with
                            // a.j.쎍썹(), which gives 12, and then a.j.쎍썖(), which gives 42; the
                            // first match wins.
                            if (state == a.j.쎍썹())
                            {
                                code = 12;
                                break;
                            }
                            if (state == a.j.쎍썖())
                            {
                                code = 42;
                                break;
                            }
                            break;
                        case 'M':
                            if (state == a.j.쎍쌽())
                            {
                                code = 13;
                            }
                            break;
                        case 'R':
                            if (state == a.j.쎍쎚())
                            {
                                code = 14;
                                break;
                            }
                            if (state == a.j.쎍썬())
                            {
                                code = 41;
                            }
                            break;
                        case 'A':
                            if (state == a.j.쎍썳())
                            {
                                code = 15;
                                break;
                            }
                            if (state == a.j.쎍쌿())
                            {
                                code = 21;
                                break;
                            }
                            if (state == a.j.쎍썀())
                            {
                                code = 29;
                            }
                            break;
                        case 'P':
                            if (state == a.j.쎍쎄())
                            {
                                code = 16;
                                break;
                            }
                            if (state == a.j.쎍쎐())
                            {
                                code = 35;
                            }
                            break;
                        case 'I':
                            if (state == a.j.쎍썥())
                            {
                                code = 22;
                            }
                            break;
                        case 'E':
                            if (state == a.j.쎍쎁())
                            {
                                code = 23;
                                break;
                            }
                            if (state == a.j.쎍썿())
                            {
                                code = 26;
                                break;
                            }
                            if (state == a.j.쎍썑())
                            {
                                code = 28;
                            }
                            break;
                        case 'N':
                            if (state == a.j.쎍썵())
                            {
                                code = 24;
                            }
                            break;
                        case 'B':
                            if (state == a.j.쎍쌾())
                            {
                                code = 25;
                            }
                            break;
                        case 'L':
                            if (state == a.j.쎍쎌())
                            {
                                code = 27;
                            }
                            break;
                        case 'G':
                            if (state == a.j.쎍썦())
                            {
                                code = 31;
                            }
                            break;
                        case 'S':
                            if (state == a.j.쎍쎉())
                            {
                                code = 32;
                                break;
                            }
                            if (state == a.j.쎍썎())
                            {
                                code = 43;
                                break;
                            }
                            if (state == a.j.쎍쎋())
                            {
                                code = 50;
                            }
                            break;
                        case 'J':
                            if (state == a.j.쎍썸())
                            {
                                code = 33;
                            }
                            break;
                        case 'T':
                            if (state == a.j.쎍썢())
                            {
                                code = 51;
                            }
                            break;
                        case 'F':
                            if (state == a.j.쎍썆())
                            {
                                code = 53;
                            }
                            break;
                    }
                }
            }
            return code;
        }

        public String 쎥()
        {
            try
            {
                // The lookup runs only while the parameterless 쎦.썼() returns null or empty; once a
                // non-empty value is held, later calls return it without touching the network
                // interfaces.
                if (String.IsNullOrEmpty(global::쎦.쎦.썼()))
                {
                    System.Net.NetworkInformation.NetworkInterface[] nics = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();

                    string MAC = string.Empty;
                    foreach (System.Net.NetworkInformation.NetworkInterface adapter in nics)
                    {
                        // Takes the first interface that is Up and whose address text is
                        // non-empty: an Up interface with an empty physical address, such as
                        // loopback, leaves MAC empty, so the next Up interface is still tried. The
                        // loop runs on after that but changes nothing.
                        if (MAC == string.Empty && adapter.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up)
                        {
                            MAC = adapter.GetPhysicalAddress().ToString();
                            global::쎦.쎦.썼(MAC);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while enumerating goes to 썝.썫 with the a.j.쎍쌻() prefix, and a.j.쎕()
                // is stored so the method still returns normally.
                global::쎦.썝.썫(a.j.쎍쌻() + ex.Message);
                global::쎦.쎦.썼(a.j.쎕());
            }
            return global::쎦.쎦.썼();
        }
    }
}
