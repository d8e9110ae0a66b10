/*
 * Builds an OFX profile request and reads the profile response. The request is made by filling
 * requestTemplate with a header, a CLIENTROUTING value and an optional DTSTART element. The
 * response handler ak copies the institution's address and contact fields into ibo11g fields, and
 * copies MSGSETLIST and SIGNONINFOLIST into two ibo11an trees while recording how many entries
 * each holds. Indexed accessors are 1-based, check the index against those counts, and read values
 * through paths into the trees. Reset clears settings, trees, counts and response fields, and
 * errors go to an optional ibo11cp owner.
 */
using nsoftware.core.j2cs;


namespace nsoftware.core
{
	internal class ibo11ar : ibo11at
	{

		private static ibo11n headerToken = ibo11n.a("~0~");
		private static ibo11n clientRoutingToken = ibo11n.a("~1~");
		private static ibo11n dateStartToken = ibo11n.a("~2~");
		/// <summary>
		/// The tokens ~0~, ~1~ and ~2~ mark where the header, the routing word and the DTSTART text
		/// go, in that order. The empty pieces add nothing, so the request is the header, a CRLF,
		/// the PROFRQ open tag, the CLIENTROUTING line, the DTSTART text and the PROFRQ close tag.
		/// </summary>
		private static ibo11n requestTemplate = ibo11n.a(ibo11n.a(ibo11n.a(ibo11n.a(ibo11n.a(ibo11n.a(ibo11n.a(ibo11n.a(ibo11n.a(ibo11n.a(ibo11n.a(""), headerToken), ibo11n.a("\r\n")), ibo11n.a("<PROFRQ>\r\n")), ibo11n.a("<CLIENTROUTING>")), clientRoutingToken), ibo11n.a("\r\n")), dateStartToken), ibo11n.a("</PROFRQ>\r\n")), ibo11n.a("")), ibo11n.a(""));

		/// <summary>
		/// Indexed by clientRouting; n(int) keeps that value in 0..2 so BuildTemplateValues can
		/// index this array directly.
		/// </summary>
		private static ibo11n[] clientRoutingValues = new ibo11n[] {ibo11n.a("NONE"), ibo11n.a("SERVICE"), ibo11n.a("MSGSET")};

		/// <summary>
		/// The position of a match here is what y(int) returns.
		/// </summary>
		private static ibo11n[] ofxSecurityValues = new ibo11n[] {ibo11n.a("NONE"), ibo11n.a("TYPE 1")};

		/// <summary>
		/// The position of a match here is what ab(int) returns, with 4 meaning no entry matched.
		/// </summary>
		private static ibo11n[] charTypeValues = new ibo11n[] {ibo11n.a("ALPHAONLY"), ibo11n.a("NUMERICONLY"), ibo11n.a("ALPHAORNUMERIC"), ibo11n.a("ALPHAANDNUMERIC")};

		/// <summary>
		/// Holds the copied MSGSETLIST under a MsgSetList root, which ak fills and Reset clears.
		/// </summary>
		private ibo11an messageSets;

		private ibo11an signOnInfos;

		private ibo11bk template = new ibo11bk();

		private int clientRouting = 0;

		private ibo11g dateStart = new ibo11g();

		/// <summary>
		/// Set by ak after copying; bounds the 1-based index checks of the message set accessors,
		/// so while it is 0 every indexed call throws 202.
		/// </summary>
		private int messageSetCount = 0;

		private int signOnInfoCount = 0;

		private ibo11g address1 = new ibo11g();

		private ibo11g address2 = new ibo11g();

		private ibo11g address3 = new ibo11g();

		private ibo11g city = new ibo11g();

		private ibo11g country = new ibo11g();

		private ibo11g postalCode = new ibo11g();

		private ibo11g state = new ibo11g();

		private ibo11g customerServicePhone = new ibo11g();

		private ibo11g email = new ibo11g();

		private ibo11g url = new ibo11g();

		private ibo11g technicalSupportPhone = new ibo11g();

		private ibo11g institutionName = new ibo11g();

		private ibo11g profileUpdateDate = new ibo11g();

		/// <summary>
		/// Holds "Y" from Initialize; the flag readers compare field values against it.
		/// </summary>
		private ibo11g yesValue = new ibo11g();

		/// <summary>
		/// Stays null unless the owner object passed in is an ibo11cp, in which case be forwards
		/// errors to it.
		/// </summary>
		private ibo11cp owner = null;

		public ibo11ar(object ownerObject, object context) : base(ownerObject, context)
		{
			// These trees must exist before Initialize, because Reset clears them and would fail
			// on null references.
			messageSets = new ibo11an(null, context);
			signOnInfos = new ibo11an(null, context);
			if (ownerObject is ibo11cp)
			{
				owner = (ibo11cp)ownerObject;
			}
			try
			{
				Initialize();
			}
			catch (ibo11bp error)
			{
				// An ibo11bp raised while initializing is passed to f instead of leaving the
				// constructor.
				f(error);
			}
		}

		public void n(int value)
		{
			// Only 0, 1 and 2 are accepted, one per clientRoutingValues entry; 3 or -1 throws
			// error 202.
			if (value < 0 || value >= 3)
			{
				throw new ibo11bp(202, ibo11n.a("ClientRouting must be a valid value."));
			}
			clientRouting = value;
		}

		public void a(ibo11n value)
		{
			a(dateStart, value);
		}

		public int k()
		{
			int ret = clientRouting;
			return ret;
		}

		public ibo11n ab()
		{
			ibo11n dr = i(dateStart.c());
			return dr;
		}

		public ibo11n v()
		{
			ibo11n dr = address1.c();
			return dr;
		}

		public ibo11n x()
		{
			ibo11n dr = address2.c();
			return dr;
		}

		public ibo11n w()
		{
			ibo11n dr = address3.c();
			return dr;
		}

		public ibo11n af()
		{
			ibo11n dr = city.c();
			return dr;
		}

		public ibo11n i()
		{
			ibo11n dr = country.c();
			return dr;
		}

		public ibo11n p()
		{
			ibo11n dr = postalCode.c();
			return dr;
		}

		public ibo11n u()
		{
			ibo11n dr = state.c();
			return dr;
		}

		public ibo11n aa()
		{
			ibo11n dr = customerServicePhone.c();
			return dr;
		}

		public ibo11n y()
		{
			ibo11n dr = email.c();
			return dr;
		}

		public ibo11n ad()
		{
			ibo11n dr = url.c();
			return dr;
		}

		public ibo11n ae()
		{
			ibo11n dr = technicalSupportPhone.c();
			return dr;
		}

		public ibo11n aj()
		{
			ibo11n dr = institutionName.c();
			return dr;
		}

		public ibo11n n()
		{
			ibo11n dr = i(profileUpdateDate.c());
			return dr;
		}

		private ibo11n GetMessageSetValue(int index, ibo11n name, bool required)
		{
			// Valid indexes run from 1 to the message set count.
			if (index < 1 || index > ag())
			{
				throw new ibo11bp(202, ibo11n.a("MessageSet index out of range."));
			}
			// For index 2 and name VER the path is "/MsgSetList/[2]/[1]/MSGSETCORE/VER": the first
			// child of the second entry, then its MSGSETCORE field.
			ibo11g path = new ibo11g();
			path.a(ibo11n.a("/MsgSetList/["));
			path.c(index);
			path.e(ibo11n.a("]/[1]/MSGSETCORE/"));
			path.e(name);
			ibo11n result = a(messageSets, path.c(), required);
			return result;
		}

		private ibo11n GetMessageSetElementName(int index)
		{
			if (index < 1 || index > ag())
			{
				throw new ibo11bp(202, ibo11n.a("MessageSet index out of range."));
			}
			ibo11g path = new ibo11g();
			path.a(ibo11n.a("/MsgSetList/["));
			path.c(index);
			path.e(ibo11n.a("]/[1]"));
			// The name is read after positioning messageSets on the entry's first child, the same
			// node GetMessageSetValue descends through.
			messageSets.j(path.c());
			ibo11n result = messageSets.ad();
			return result;
		}

		private bool GetMessageSetFlag(int index, ibo11n name, bool required)
		{
			// True only when the field compares as yesValue, so any other text, including an empty
			// value, gives false.
			bool ret = yesValue.d(GetMessageSetValue(index, name, required));
			return ret;
		}

		public int ag()
		{
			int ret = messageSetCount;
			return ret;
		}

		public ibo11n l(int index)
		{
			if (index < 1 || index > ag())
			{
				throw new ibo11bp(202, ibo11n.a("MessageSet index out of range."));
			}
			ibo11g output = new ibo11g();
			ibo11n elementName = GetMessageSetElementName(index);
			ibo11b1.a(messageSets, elementName, output);
			ibo11n result = output.c();
			return result;
		}

		public ibo11n f(int index)
		{
			ibo11n dr = GetMessageSetValue(index, ibo11n.a("LANGUAGE"), true);
			return dr;
		}

		public ibo11n m(int index)
		{
			ibo11n dr = GetMessageSetElementName(index);
			return dr;
		}

		public bool s(int index)
		{
			// RECOVERY and REFRESH are read with required set to false, unlike the other message
			// set fields.
			bool ret = GetMessageSetFlag(index, ibo11n.a("RECOVERY"), false);
			return ret;
		}

		public bool aa(int index)
		{
			bool ret = GetMessageSetFlag(index, ibo11n.a("REFRESH"), false);
			return ret;
		}

		public int y(int index)
		{
			ibo11n value = GetMessageSetValue(index, ibo11n.a("OFXSEC"), true);
			// Compares against NONE and TYPE 1; a value matching neither falls through to 0, the
			// same result as NONE.
			for (int position = 0; position < 2; position++)
			{
				if (value.c(ibo11n.a(ofxSecurityValues[position])))
				{
					return position;
				}
			}
			return 0;
		}

		public ibo11n e(int index)
		{
			ibo11n dr = GetMessageSetValue(index, ibo11n.a("LANGUAGE"), true);
			return dr;
		}

		public ibo11n c(int index)
		{
			ibo11n dr = GetMessageSetValue(index, ibo11n.a("SIGNONREALM"), true);
			return dr;
		}

		public ibo11n o(int index)
		{
			ibo11n dr = GetMessageSetValue(index, ibo11n.a("SYNCMODE"), true);
			return dr;
		}

		public bool r(int index)
		{
			bool ret = GetMessageSetFlag(index, ibo11n.a("TRANSPSEC"), true);
			return ret;
		}

		public ibo11n x(int index)
		{
			ibo11n dr = GetMessageSetValue(index, ibo11n.a("URL"), true);
			return dr;
		}

		public ibo11n u(int index)
		{
			ibo11n dr = GetMessageSetValue(index, ibo11n.a("VER"), true);
			return dr;
		}

		private ibo11n GetSignOnInfoValue(int index, ibo11n name, bool required)
		{
			if (index < 1 || index > t())
			{
				throw new ibo11bp(202, ibo11n.a("SignOnInfo index out of range."));
			}
			ibo11g path = new ibo11g();
			path.a(ibo11n.a("/SignOnInfoList/["));
			path.c(index);
			// For index 1 and name MIN the path is "/SignOnInfoList/[1]/MIN".
			path.e(ibo11n.a("]/"));
			path.e(name);
			ibo11n result = a(signOnInfos, path.c(), required);
			return result;
		}

		private int GetSignOnInfoNumber(int index, ibo11n name, bool required)
		{
			int ret = y(GetSignOnInfoValue(index, name, required));
			return ret;
		}

		private bool GetSignOnInfoFlag(int index, ibo11n name, bool required)
		{
			bool ret = yesValue.d(GetSignOnInfoValue(index, name, required));
			return ret;
		}

		public int t()
		{
			int ret = signOnInfoCount;
			return ret;
		}

		public ibo11n v(int index)
		{
			if (index < 1 || index > t())
			{
				throw new ibo11bp(202, ibo11n.a("SignOnInfo index out of range."));
			}
			ibo11g output = new ibo11g();
			// The list root is selected first so that the indexed step that follows picks the
			// entry inside it.
			signOnInfos.j(ibo11n.a("/SignOnInfoList"));
			ibo11b1.a(signOnInfos, index);
			ibo11b1.a(signOnInfos, ibo11n.a("SIGNONINFO"), output);
			ibo11n result = output.c();
			return result;
		}

		public bool d(int index)
		{
			bool ret = GetSignOnInfoFlag(index, ibo11n.a("CASESEN"), true);
			return ret;
		}

		public int ab(int index)
		{
			ibo11n value = GetSignOnInfoValue(index, ibo11n.a("CHARTYPE"), true);
			// Tries the four character type words in order and returns the first match; 4 signals
			// an unrecognised value.
			for (int position = 0; position < 4; position++)
			{
				if (value.c(ibo11n.a(charTypeValues[position])))
				{
					return position;
				}
			}
			return 4;
		}

		public bool t(int index)
		{
			bool ret = GetSignOnInfoFlag(index, ibo11n.a("CHGPINFIRST"), true);
			return ret;
		}

		public int h(int index)
		{
			int ret = GetSignOnInfoNumber(index, ibo11n.a("MAX"), true);
			return ret;
		}

		public int q(int index)
		{
			int ret = GetSignOnInfoNumber(index, ibo11n.a("MIN"), true);
			return ret;
		}

		public bool z(int index)
		{
			bool ret = GetSignOnInfoFlag(index, ibo11n.a("PINCH"), true);
			return ret;
		}

		public ibo11n j(int index)
		{
			ibo11n dr = GetSignOnInfoValue(index, ibo11n.a("SIGNONREALM"), true);
			return dr;
		}

		public bool w(int index)
		{
			bool ret = GetSignOnInfoFlag(index, ibo11n.a("SPACES"), true);
			return ret;
		}

		public bool p(int index)
		{
			bool ret = GetSignOnInfoFlag(index, ibo11n.a("SPECIAL"), true);
			return ret;
		}

		private void Initialize()
		{
			// yesValue and the template are set once here, then Reset puts every mutable field in
			// its default state.
			yesValue.a(ibo11n.a("Y"));
			template.a(requestTemplate);
			Reset();
		}

		private void Reset()
		{
			// Routing 0 selects NONE, and an empty dateStart makes BuildTemplateValues leave out
			// DTSTART.
			n(0);
			a(ibo11n.a(""));
			messageSetCount = 0;
			messageSets.y();
			signOnInfoCount = 0;
			signOnInfos.y();
			// ai also runs the base reset and then empties every field that ak fills from a
			// response.
			ai();
		}

		override protected internal void ai()
		{
			base.ai();
			address1.a(ibo11n.a(""));
			address2.a(ibo11n.a(""));
			address3.a(ibo11n.a(""));
			city.a(ibo11n.a(""));
			country.a(ibo11n.a(""));
			postalCode.a(ibo11n.a(""));
			state.a(ibo11n.a(""));
			customerServicePhone.a(ibo11n.a(""));
			email.a(ibo11n.a(""));
			url.a(ibo11n.a(""));
			technicalSupportPhone.a(ibo11n.a(""));
			institutionName.a(ibo11n.a(""));
			profileUpdateDate.a(ibo11n.a(""));
		}

		override protected internal ibo11n bc(ibo11aw response)
		{
			ibo11n dr = base.bc(response);
			return dr;
		}

		private ibo11n[] BuildTemplateValues()
		{
			ibo11n[] array = new ibo11n[] {null, null, null};
			array[0] = ibo11at.i();
			array[1] = clientRoutingValues[k()];
			ibo11g dateStartElement = new ibo11g();
			// A non-empty dateStart value V yields "<DTSTART>V" plus CRLF; an empty one yields an
			// empty string, so the element is left out.
			if (dateStart.b() > 0)
			{
				dateStartElement.a(ibo11n.a("<DTSTART>"));
				dateStartElement.e(dateStart.c());
				dateStartElement.e(ibo11n.a("\r\n"));
			}
			else
			{
				dateStartElement.a(ibo11n.a(""));
			}
			array[2] = dateStartElement.c();
			ibo11n[] values = array;
			return values;
		}

		override protected internal void aj(ibo11g request)
		{
			// The three values fill the three tokens of the template.
			template.a(request, BuildTemplateValues(), 3, false);
		}

		public void ah()
		{
			az();
		}

		override protected internal void ak()
		{
			base.ak();
			x(ibo11n.a(""));
			// ADDR1 is looked up with its full PROFRS path and marked required; the later paths
			// start with "..", so they are resolved from the position this lookup leaves and this
			// line has to stay first.
			a(address1, (ibo11an)lv, ibo11n.a("PROFRS/ADDR1"), true);
			// The remaining address and contact fields are optional.
			a(address2, (ibo11an)lv, ibo11n.a("../ADDR2"), false);
			a(address3, (ibo11an)lv, ibo11n.a("../ADDR3"), false);
			a(city, (ibo11an)lv, ibo11n.a("../CITY"), false);
			a(country, (ibo11an)lv, ibo11n.a("../COUNTRY"), false);
			a(postalCode, (ibo11an)lv, ibo11n.a("../POSTALCODE"), false);
			a(state, (ibo11an)lv, ibo11n.a("../STATE"), false);
			a(customerServicePhone, (ibo11an)lv, ibo11n.a("../CSPHONE"), false);
			a(email, (ibo11an)lv, ibo11n.a("../EMAIL"), false);
			a(url, (ibo11an)lv, ibo11n.a("../URL"), false);
			a(technicalSupportPhone, (ibo11an)lv, ibo11n.a("../TSPHONE"), false);
			a(institutionName, (ibo11an)lv, ibo11n.a("../FINAME"), false);
			a(profileUpdateDate, (ibo11an)lv, ibo11n.a("../DTPROFUP"), false);
			ibo11b1 builder = new ibo11b1();
			builder.c(messageSets);
			// MSGSETLIST is reached from the position left by the DTPROFUP lookup, and its
			// children are copied into messageSets under a MsgSetList root.
			lv.j(ibo11n.a("../MSGSETLIST/"));
			builder.a(ibo11n.a("MsgSetList"));
			builder.b((ibo11an)lv);
			builder.b(ibo11n.a("MsgSetList"));
			messageSets.j(ibo11n.a("/MsgSetList"));
			// The count is taken with the tree positioned on its root, and it becomes the upper
			// bound for the message set indexes.
			messageSetCount = messageSets.ac();
			builder.c(signOnInfos);
			lv.j(ibo11n.a("../SIGNONINFOLIST"));
			builder.a(ibo11n.a("SignOnInfoList"));
			// Only SIGNONINFO children are copied, each stored under the name SignOnInfo inside a
			// SignOnInfoList root.
			builder.a((ibo11an)lv, ibo11n.a("SIGNONINFO"), ibo11n.a("SignOnInfo"));
			builder.b(ibo11n.a("SignOnInfoList"));
			signOnInfos.j(ibo11n.a("/SignOnInfoList"));
			signOnInfoCount = signOnInfos.ac();
		}

		public override void be(ibo11n code, int status, ibo11n message, ibo11n details)
		{
			// Without an owner the error is dropped; with one, the code, status and message are
			// passed on and details is not.
			if (owner != null)
			{
				owner.d(code, status, message);
			}
		}
	}
}
