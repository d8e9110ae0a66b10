/*
 * Builds, sends and parses OFX exchanges for derived components. Settings and signon values live
 * in ibo11g holders. A request is assembled from a header template, a signon template and whatever
 * the aj hook appends. Each reply, whether posted live by az, read from a file by n or passed as
 * text to q, is fed into lv and then checked by ak and x for a STATUS/CODE. Dates and amounts are
 * converted between OFX text and the DateFormat and CurrencyFormat patterns. The constructor must
 * finish Initialize before any request is built, because the templates and the tag list are loaded
 * there.
 */
namespace nsoftware.core {
    using System.Globalization;
    using nsoftware.core.j2cs;

    /// <summary>
    /// Subclasses plug in through three virtual hooks: ai for per-call preparation, aj for the
    /// request body and ak for locating the status. Setup, formatting, logging and transport are
    /// shared here.
    /// </summary>
    internal class ibo11at : ibo11bh {
        protected internal static nsoftware.core.j2cs.ibo11n lk;
        /// <summary>
        /// Static template texts that Initialize copies into headerTemplate and signonTemplate for
        /// every new instance.
        /// </summary>
        private static nsoftware.core.j2cs.ibo11n headerTemplateText;
        private static nsoftware.core.j2cs.ibo11n signonTemplateText;
        protected internal ibo11ca lv;
        /// <summary>
        /// Provider and styles handed to DateTime.ParseExact when a custom DateFormat is set.
        /// </summary>
        private static DateTimeFormatInfo dateTimeFormat;
        private static DateTimeStyles dateTimeStyles;
        /// <summary>
        /// i() reads this counter and then increments it, so each generated header id uses a
        /// different counter value.
        /// </summary>
        protected internal static long ad;
        /// <summary>
        /// Indexed by 4-bit nibbles (0 to 15) in a(long, int), so it must hold at least sixteen
        /// characters.
        /// </summary>
        private static char[] hexDigits;

        /// <summary>
        /// Per-instance templates. When a request is assembled, the header one is filled with one
        /// value and the signon one with eight.
        /// </summary>
        private ibo11bk signonTemplate = new ibo11bk();
        private ibo11bk headerTemplate = new ibo11bk();
        /// <summary>
        /// DateFormat is compared against OFXDATE and is otherwise used as a .NET DateTime pattern.
        /// CurrencyFormat is a .NET numeric pattern and is set to G in Initialize.
        /// </summary>
        private ibo11g dateFormat = new ibo11g();
        private ibo11g currencyFormat = new ibo11g();
        private ibo11g url = new ibo11g();
        private ibo11g user = new ibo11g();
        private ibo11g password = new ibo11g();
        private ibo11g organization = new ibo11g();
        private ibo11g institutionId = new ibo11g();
        private ibo11g applicationId = new ibo11g();
        private ibo11g applicationVersion = new ibo11g();
        private ibo11g optionalSetting = new ibo11g();
        /// <summary>
        /// OFXLog setting. When logFile.b() is above zero, az writes the request and the response
        /// to this path.
        /// </summary>
        private ibo11g logFile = new ibo11g();
        /// <summary>
        /// Stays null unless the constructor's first argument is an ibo11br.
        /// </summary>
        private ibo11br owner = null;

        /// <summary>
        /// lv is created before Initialize because AddKnownTags and ResetProperties both call into
        /// it.
        /// </summary>
        public ibo11at(object A_0, object A_1) : base(A_0, A_1) {
            lv = new ibo11ca(null, A_1);
            if (A_0 is ibo11br) {
                owner = (ibo11br)A_0;
            }

            // An ibo11bp thrown during setup does not escape the constructor; it is passed to f
            // instead.
            try {
                Initialize();
            } catch (ibo11bp e) {
                f(e);
            }
        }

        public nsoftware.core.j2cs.ibo11n a1() {
            nsoftware.core.j2cs.ibo11n r;
            r = url.c();
            return r;
        }

        public nsoftware.core.j2cs.ibo11n @as() {
            nsoftware.core.j2cs.ibo11n r;
            r = organization.c();
            return r;
        }

        public nsoftware.core.j2cs.ibo11n a3() {
            nsoftware.core.j2cs.ibo11n r;
            r = institutionId.c();
            return r;
        }

        public nsoftware.core.j2cs.ibo11n a2() {
            nsoftware.core.j2cs.ibo11n r;
            r = applicationId.c();
            return r;
        }

        public nsoftware.core.j2cs.ibo11n ay() {
            nsoftware.core.j2cs.ibo11n r;
            r = applicationVersion.c();
            return r;
        }

        public nsoftware.core.j2cs.ibo11n aw() {
            nsoftware.core.j2cs.ibo11n r;
            r = user.c();
            return r;
        }

        public nsoftware.core.j2cs.ibo11n a0() {
            nsoftware.core.j2cs.ibo11n r;
            r = password.c();
            return r;
        }

        /// <summary>
        /// u through o are the matching setters. ResetProperties calls each of them with an empty
        /// string.
        /// </summary>
        public void u(nsoftware.core.j2cs.ibo11n A_0) {
            url.a(A_0);
        }

        public void m(nsoftware.core.j2cs.ibo11n A_0) {
            organization.a(A_0);
        }

        public void s(nsoftware.core.j2cs.ibo11n A_0) {
            institutionId.a(A_0);
        }

        public void w(nsoftware.core.j2cs.ibo11n A_0) {
            applicationId.a(A_0);
        }

        public void h(nsoftware.core.j2cs.ibo11n A_0) {
            applicationVersion.a(A_0);
        }

        public void v(nsoftware.core.j2cs.ibo11n A_0) {
            user.a(A_0);
        }

        public void k(nsoftware.core.j2cs.ibo11n A_0) {
            password.a(A_0);
        }

        public void o(nsoftware.core.j2cs.ibo11n A_0) {
            optionalSetting.a(A_0);
        }

        public nsoftware.core.j2cs.ibo11n au() {
            nsoftware.core.j2cs.ibo11n r;
            r = dateFormat.c();
            return r;
        }

        public nsoftware.core.j2cs.ibo11n av() {
            nsoftware.core.j2cs.ibo11n r;
            r = currencyFormat.c();
            return r;
        }

        /// <summary>
        /// l and r are also the write side of the DateFormat and CurrencyFormat settings in bc.
        /// </summary>
        public void l(nsoftware.core.j2cs.ibo11n A_0) {
            dateFormat.a(A_0);
        }

        public void r(nsoftware.core.j2cs.ibo11n A_0) {
            currencyFormat.a(A_0);
        }

        /// <summary>
        /// The steps run in a fixed order. Templates come first, then the default G currency
        /// pattern, then the tag list, and ResetProperties runs last, after AddKnownTags has passed
        /// the tags to lv. dateFormat is not set here, so DateFormat starts as a freshly
        /// constructed ibo11g.
        /// </summary>
        private void Initialize() {
            signonTemplate.a(signonTemplateText);
            headerTemplate.a(headerTemplateText);
            r(nsoftware.core.j2cs.ibo11n.a("G"));

            AddKnownTags();

            ResetProperties();
        }

        /// <summary>
        /// Applies the three lv calls, then blanks the eight connection and signon values.
        /// dateFormat, currencyFormat and logFile are not touched.
        /// </summary>
        private void ResetProperties() {
            lv.y();
            lv.e(true);
            lv.d(true);

            u(nsoftware.core.j2cs.ibo11n.a(""));
            v(nsoftware.core.j2cs.ibo11n.a(""));
            k(nsoftware.core.j2cs.ibo11n.a(""));
            m(nsoftware.core.j2cs.ibo11n.a(""));
            s(nsoftware.core.j2cs.ibo11n.a(""));
            w(nsoftware.core.j2cs.ibo11n.a(""));
            h(nsoftware.core.j2cs.ibo11n.a(""));
            o(nsoftware.core.j2cs.ibo11n.a(""));
        }

        /// <summary>
        /// Splits the ExtraTags value on commas and passes each piece to lv.b, the same call
        /// AddKnownTags uses. Pieces are not trimmed, so "ABC, DEF" passes "ABC" and " DEF". An
        /// empty value still yields one empty piece, because String.Split returns a single empty
        /// element. Each call adds to the earlier ones rather than replacing them.
        /// </summary>
        private void AddExtraTags(string A_0) {
            string data = A_0;
            string[] items;
            int i;
            items = data.Split(new char[] { ',' });
            for (i = 0; i < items.Length; i++) {
                lv.b(nsoftware.core.j2cs.ibo11n.a(items[i]));
            }
        }

        /// <summary>
        /// Handles five named settings: OFXLog, DateFormat, CurrencyFormat, OFXData and ExtraTags.
        /// Any other name is forwarded to base.bc. For a matched name, A_0.a() picks the direction:
        /// when true, the current value is returned; otherwise A_0.c() is applied and ibo11n.d is
        /// returned.
        /// </summary>
        protected internal override nsoftware.core.j2cs.ibo11n bc(ibo11aw A_0) {
            if (A_0.a(nsoftware.core.j2cs.ibo11n.a("OFXLog"))) {
                if (A_0.a()) {
                    return logFile.c();
                }

                logFile.a(A_0.c());
            } else if (A_0.a(nsoftware.core.j2cs.ibo11n.a("DateFormat"))) {
                if (A_0.a()) {
                    return au();
                }

                l(A_0.c());
            } else if (A_0.a(nsoftware.core.j2cs.ibo11n.a("CurrencyFormat"))) {
                if (A_0.a()) {
                    return av();
                }

                r(A_0.c());
            } else if (A_0.a(nsoftware.core.j2cs.ibo11n.a("OFXData"))) {
                if (A_0.a()) {
                    return new nsoftware.core.j2cs.ibo11n(bb());
                }

                q(A_0.c());
            } else if (A_0.a(nsoftware.core.j2cs.ibo11n.a("ExtraTags"))) {
                // Reading returns lv.a(); writing appends through AddExtraTags.
                if (A_0.a()) {
                    return lv.a();
                }

                AddExtraTags(nsoftware.core.j2cs.ibo11n.a(A_0.c()));
            } else {
                // Names not handled here still reach the base handler, so this override only adds
                // settings.
                return base.bc(A_0);
            }

            return nsoftware.core.j2cs.ibo11n.d;
        }

        /// <summary>
        /// Reformats a numeric string with CurrencyFormat. Nothing is done when either
        /// currencyFormat.b() or A_0.b() is zero. decimal.Parse uses the current culture, and the
        /// output uses the stored pattern. Under en-US with pattern N2, "1234.5" becomes
        /// "1,234.50", and the default G gives "1234.5". If parsing or formatting throws, the empty
        /// catch returns the input unchanged, so "abc" comes back as "abc".
        /// </summary>
        protected internal nsoftware.core.j2cs.ibo11n j(nsoftware.core.j2cs.ibo11n A_0) {
            if (currencyFormat.b() > 0 && A_0.b() > 0) {
                try {
                    A_0 = nsoftware.core.j2cs.ibo11n.a(decimal.Parse(nsoftware.core.j2cs.ibo11n.a(A_0)).ToString(nsoftware.core.j2cs.ibo11n.a(currencyFormat.c())));
                } catch {
                }
            }

            return A_0;
        }

        /// <summary>
        /// Parses OFX date-time text into an ibo11bd, or returns null. Digits are taken in fixed
        /// groups of 4,2,2,2,2,2 in the layout YYYYMMDDHHMMSS. These may be followed by an optional
        /// .fff fraction and an optional [offset:zone] part.
        /// </summary>
        public static ibo11bd a(ibo11g A_0) {
            ibo11bd ret;
            ibo11g section;
            int pos, @case, maxLength;
            // Empty input returns null rather than an empty ibo11bd.
            if (A_0.b() == 0) {
                return null;
            }

            ret = new ibo11bd(false);
            section = new ibo11g();
            pos = 0;
            @case = 0;
            // maxLength is the size of the next group to collect: 4 for the first group, then 2.
            maxLength = 4;
            while (pos < A_0.b()) {
                // Input that ends inside a group fails the whole parse. "2024011" fills 2024 and
                // 01, runs out after one digit of the third group, and returns null. Input that
                // ends exactly on a group boundary succeeds, so "20240115" returns an ibo11bd with
                // only the first three groups set.
                while (section.b() < maxLength) {
                    if (pos == A_0.b()) {
                        return null;
                    }

                    section.a(A_0.a(pos++));
                }

                switch (@case) {
                    // After the four-character group, the following groups shrink to two
                    // characters.
                    case 0:
                        ret.c(section.d());
                        maxLength = 2;
                        break;

                    case 1:
                        ret.h(section.d());
                        break;

                    case 2:
                        ret.g(section.d());
                        break;

                    case 3:
                        ret.d(section.d());
                        break;

                    case 4:
                        ret.e(section.d());
                        break;

                    // After the sixth group, a '.' switches to a three-character group for case 6.
                    // A '[' advances @case an extra step, so after the increment below case 7 runs
                    // next.
                    case 5:
                        ret.a(section.d());
                        if (pos < A_0.b()) {
                            switch (A_0.a(pos)) {
                                case '.':
                                    pos++;
                                    maxLength = 3;
                                    break;

                                case '[':
                                    @case++;
                                    pos++;
                                    // With maxLength 0 the fill loop adds nothing, and case 7
                                    // collects its own characters up to ':' or ']'.
                                    maxLength = 0;
                                    break;
                            }
                        }

                        break;

                    // Fraction group. For 20240115103000.123[-5:EST] this receives 123; the '[' is
                    // then skipped so case 7 starts at the offset.
                    case 6:
                        ret.f(section.d());
                        if (pos < A_0.b() && A_0.a(pos) == '[') {
                            pos++;
                        }

                        maxLength = 0;
                        break;

                    // For the example above this collects -5 and skips the ':'. When
                    // section.c("00") holds, the stored number is section.d() divided by 100;
                    // otherwise it is section.d() as is.
                    case 7:
                        while (pos < A_0.b() && (A_0.a(pos) != ':' && A_0.a(pos) != ']')) {
                            section.a(A_0.a(pos++));
                        }

                        if (pos < A_0.b() && A_0.a(pos) == ':') {
                            pos++;
                        }

                        ret.b(section.c(nsoftware.core.j2cs.ibo11n.a("00")) ? section.d() / 100 : section.d());
                        break;

                    case 8:
                        while (pos < A_0.b() && A_0.a(pos) != ']') {
                            section.a(A_0.a(pos++));
                        }

                        break;
                }

                // Parsing ends after the offset group, so the zone name after ':' is not examined.
                if (@case == 7) {
                    break;
                }

                // section.a() runs before the next group is collected.
                @case++;
                section.a();
            }

            return ret;
        }

        /// <summary>
        /// Converts OFX date text to the DateFormat for output. Empty input gives an empty string.
        /// When dateFormat.d("OFXDATE") holds, the text is returned untouched. Text the parser
        /// rejects is also returned untouched instead of raising an error. Otherwise the DateTime
        /// from the parsed value's c() is formatted with the DateFormat pattern in the current
        /// culture.
        /// </summary>
        protected internal nsoftware.core.j2cs.ibo11n i(nsoftware.core.j2cs.ibo11n A_0) {
            ibo11g dt;
            ibo11bd ot;
            System.DateTime localDate;
            nsoftware.core.j2cs.ibo11n r;
            dt = new ibo11g();
            dt.a(A_0);
            if (dt.b() == 0) {
                r = nsoftware.core.j2cs.ibo11n.a("");
            } else if (dateFormat.d(nsoftware.core.j2cs.ibo11n.a("OFXDATE"))) {
                r = A_0;
            } else {
                ot = a(dt);
                if (ot == null) {
                    r = A_0;
                } else {
                    localDate = a(dt).c();
                    A_0 = nsoftware.core.j2cs.ibo11n.a(localDate.ToString(nsoftware.core.j2cs.ibo11n.a(dateFormat.c())));
                    r = A_0;
                }
            }

            return r;
        }

        /// <summary>
        /// Reverse of i(ibo11n): turns a user-entered date into OFX text in A_0. The parser used
        /// depends on DateFormat. OFXDATE uses the OFX parser above. When dateFormat.b() is zero,
        /// DateTime.Parse uses the current culture. Otherwise DateTime.ParseExact uses the
        /// DateFormat pattern with dateTimeFormat and dateTimeStyles. The result is written by et.a
        /// with lk.
        /// </summary>
        protected internal void a(ibo11g A_0, nsoftware.core.j2cs.ibo11n A_1) {
            ibo11g pt = new ibo11g();
            pt.a(A_1);
            A_0.a();
            // Empty input is not an error: the method returns after A_0.a() without parsing.
            if (pt.b() == 0) {
                return;
            }

            ibo11bd et = null;
            try {
                if (dateFormat.d(nsoftware.core.j2cs.ibo11n.a("OFXDATE"))) {
                    et = a(pt);
                    if (et == null) {
                        throw new ibo11bp(202, nsoftware.core.j2cs.ibo11n.a("Cannot parse date."));
                    }

                    A_0.a(A_1);
                } else if (dateFormat.b() == 0) {
                    et = new ibo11bd(System.DateTime.Parse(nsoftware.core.j2cs.ibo11n.a(A_1)));
                } else {
                    et = new ibo11bd(System.DateTime.ParseExact(nsoftware.core.j2cs.ibo11n.a(A_1), nsoftware.core.j2cs.ibo11n.a(dateFormat.c()), dateTimeFormat, dateTimeStyles));
                }

                A_0.a();
                et.a(A_0, lk);
            } catch {
                throw new ibo11bp(202, nsoftware.core.j2cs.ibo11n.a("Cannot parse date."));
            }
        }

        /// <summary>
        /// Hook run before each request is built and before each reply or file is parsed. It is
        /// empty here so subclasses can override it.
        /// </summary>
        protected internal virtual void ai() {
        }

        /// <summary>
        /// Values for the header template: one element, a fresh id from i(). This matches the count
        /// 1 passed in a(ibo11g, bool).
        /// </summary>
        public nsoftware.core.j2cs.ibo11n[] ax() {
            nsoftware.core.j2cs.ibo11n[] xt = new nsoftware.core.j2cs.ibo11n[1];
            xt[0] = i();
            nsoftware.core.j2cs.ibo11n[] r = xt;
            return r;
        }

        /// <summary>
        /// Produces a 36-character id in 8-4-4-4-12 groups from the counter ad, using the value
        /// read before the increment. seconds is the counter divided by 1,000,000, and micros is
        /// the counter modulo 10^12. Each group is a(value, n): the low n bytes spelled as 2n
        /// characters. With ad at 5, seconds is 0 and micros is 5, so the last group spells the six
        /// bytes 00 00 00 00 00 05 through hexDigits.
        /// </summary>
        protected internal static nsoftware.core.j2cs.ibo11n i() {
            long rt = ad;
            ad++;
            long tt = rt;
            long seconds = tt / 1000000;
            long micros = tt % 1000000000000;
            nsoftware.core.j2cs.ibo11n r = nsoftware.core.j2cs.ibo11n.a(nsoftware.core.j2cs.ibo11n.a(nsoftware.core.j2cs.ibo11n.a(nsoftware.core.j2cs.ibo11n.a(nsoftware.core.j2cs.ibo11n.a(nsoftware.core.j2cs.ibo11n.a(nsoftware.core.j2cs.ibo11n.a(nsoftware.core.j2cs.ibo11n.a(a(seconds, 4), nsoftware.core.j2cs.ibo11n.a("-")), a(seconds, 2)), nsoftware.core.j2cs.ibo11n.a("-")), a(micros / 10000, 2)), nsoftware.core.j2cs.ibo11n.a("-")), a(micros, 2)), nsoftware.core.j2cs.ibo11n.a("-")), a(micros, 6));
            return r;
        }

        /// <summary>
        /// Spells the low A_1 bytes of A_0 as 2*A_1 characters, most significant byte first: each
        /// byte gives its high-nibble entry, then its low-nibble entry. A_0 = 0x1234 with A_1 = 2
        /// gives hexDigits[1], [2], [3], [4]. Higher bytes are dropped, and A_1 of 0 gives an empty
        /// string. Past eight bytes the shift count wraps modulo 64, so the low byte repeats.
        /// </summary>
        protected internal static nsoftware.core.j2cs.ibo11n a(long A_0, int A_1) {
            nsoftware.core.j2cs.ibo11n xt = nsoftware.core.j2cs.ibo11n.a("");
            int i;
            byte next;
            for (i = A_1 - 1; i >= 0; i--) {
                next = (byte)(A_0 >> 8 * i);
                xt = nsoftware.core.j2cs.ibo11n.a(nsoftware.core.j2cs.ibo11n.a(xt) + hexDigits[next >> 4 & 0xf]);
                xt = nsoftware.core.j2cs.ibo11n.a(nsoftware.core.j2cs.ibo11n.a(xt) + hexDigits[next & 0xf]);
            }

            nsoftware.core.j2cs.ibo11n r = xt;
            return r;
        }

        /// <summary>
        /// Builds eight values in the order the signon template takes them: user, password,
        /// organization, institutionId, applicationId, applicationVersion, ibo11bd.a(lk), then a
        /// string starting IBIZOFX_. With A_0 false, the user and password slots get the fixed mask
        /// text instead of the real values. WriteRequestLog relies on this so credentials do not
        /// reach the log file.
        /// </summary>
        private nsoftware.core.j2cs.ibo11n[] BuildSignonValues(bool A_0) {
            nsoftware.core.j2cs.ibo11n[] xt = new nsoftware.core.j2cs.ibo11n[8];
            xt[0] = A_0 ? aw() : nsoftware.core.j2cs.ibo11n.a("******anon");
            xt[1] = A_0 ? a0() : nsoftware.core.j2cs.ibo11n.a("******anon");
            xt[2] = @as();
            xt[3] = a3();
            xt[4] = a2();
            xt[5] = ay();
            xt[6] = ibo11bd.a(lk);
            xt[7] = nsoftware.core.j2cs.ibo11n.a("IBIZOFX_" + nsoftware.core.j2cs.ibo11a.a());
            nsoftware.core.j2cs.ibo11n[] r = xt;
            return r;
        }

        /// <summary>
        /// Assembles the request text in order: the filled header template, the &lt;OFX&gt; line,
        /// the filled signon template, whatever aj appends, and &lt;/OFX&gt;. The counts 1 and 8
        /// match the arrays from ax and BuildSignonValues. A_1 selects real or masked credentials.
        /// </summary>
        protected internal void a(ibo11g A_0, bool A_1) {
            this.headerTemplate.a(A_0, this.ax(), 1, true);
            A_0.e(nsoftware.core.j2cs.ibo11n.a("<OFX>\r\n"));
            this.signonTemplate.a(A_0, BuildSignonValues(A_1), 8, false);
            aj(A_0);
            A_0.e(nsoftware.core.j2cs.ibo11n.a("</OFX>"));
        }

        /// <summary>
        /// Hook where subclasses append their message-set body between the signon block and
        /// &lt;/OFX&gt;. It is empty here, so the base request carries signon only.
        /// </summary>
        protected internal virtual void aj(ibo11g A_0) {
        }

        /// <summary>
        /// Saves bb() to the file at A_0. An IOException while creating or writing the file becomes
        /// ibo11b2 306. The close in finally swallows its own IOException so it cannot replace the
        /// first error.
        /// </summary>
        public void g(nsoftware.core.j2cs.ibo11n A_0) {
            nsoftware.core.j2cs.ibo11d dataFile = null;
            try {
                dataFile = new nsoftware.core.j2cs.ibo11d(nsoftware.core.j2cs.ibo11n.a(A_0), false);
                dataFile.a(bb());
            } catch (System.IO.IOException) {
                throw new ibo11b2(306, nsoftware.core.j2cs.ibo11n.a("Cannot create OFX data file."));
            } finally {
                try {
                    if (dataFile != null) {
                        dataFile.d();
                    }
                } catch (System.IO.IOException) {
                }
            }
        }

        /// <summary>
        /// Loads and parses a saved OFX file: ai, then lv.bj, then the file is streamed into lv
        /// 2048 characters at a time, then ak checks the status. StreamReader(path) uses its
        /// default encoding detection. An IOException from opening or reading the file becomes
        /// ibo11b2 306.
        /// </summary>
        public void n(nsoftware.core.j2cs.ibo11n A_0) {
            System.IO.StreamReader reader = null;
            try {
                reader = new System.IO.StreamReader(nsoftware.core.j2cs.ibo11n.a(A_0));
                char[] buf = new char[2048];
                int len = 0;
                ai();
                lv.bj();
                while ((len = reader.Read(buf, 0, buf.Length)) > 0) {
                    lv.a(buf, 0, len);
                }

                ak();
            } catch (ibo11bp e) {
                // Two parse error codes are turned into ibo11bs errors: 207 becomes 2002 and 10201
                // becomes 2003. Any other ibo11bp is rethrown unchanged. q and az use the same
                // mapping.
                if (e.di == 207) {
                    throw new ibo11bs(2002);
                }

                if (e.di == 10201) {
                    throw new ibo11bs(2003);
                }

                throw e;
            } catch (System.IO.IOException) {
                throw new ibo11b2(306, nsoftware.core.j2cs.ibo11n.a("Cannot read OFX data file."));
            } finally {
                try {
                    if (reader != null) {
                        reader.Close();
                    }
                } catch (System.IO.IOException) {
                }
            }
        }

        /// <summary>
        /// Follows the same sequence as n, but the whole text A_0 is handed to lv.h at once. This
        /// is also the write side of the OFXData setting.
        /// </summary>
        public void q(nsoftware.core.j2cs.ibo11n A_0) {
            try {
                ai();
                lv.bj();
                lv.h(A_0);
                ak();
            } catch (ibo11bp e) {
                if (e.di == 207) {
                    throw new ibo11bs(2002);
                }

                if (e.di == 10201) {
                    throw new ibo11bs(2003);
                }

                throw e;
            }
        }

        /// <summary>
        /// Writes a banner, the request rebuilt with masked credentials, and a closing banner to
        /// the log path. The file is opened with false as its second argument, while
        /// WriteResponseLog uses true. The logged text is a second build made after the real
        /// request was handed to base.b, not the sent bytes themselves.
        /// </summary>
        private void WriteRequestLog() {
            nsoftware.core.j2cs.ibo11d writer = null;
            try {
                writer = new nsoftware.core.j2cs.ibo11d(nsoftware.core.j2cs.ibo11n.a(logFile.c()), false);
                writer.a((nsoftware.core.j2cs.ibo11n.a("================= BEGIN OFX REQUEST =================\r\n\r\n")).d());
                ibo11g copy = new ibo11g();
                // false selects the masked signon values, so the real user and password are never
                // written here.
                a(copy, false);
                writer.a(copy.c().d());
                writer.a((nsoftware.core.j2cs.ibo11n.a("\r\n\r\n================== END OFX REQUEST ==================\r\n\r\n")).d());
                writer.d();
            } catch (System.IO.IOException) {
                throw new ibo11b2(306, nsoftware.core.j2cs.ibo11n.a("Cannot create OFX log file."));
            } finally {
                try {
                    if (writer != null) {
                        writer.d();
                    }
                } catch (System.IO.IOException) {
                }
            }
        }

        /// <summary>
        /// Writes the reply from bb() between banners to the same log path, opened with true. An
        /// IOException becomes ibo11b2 304 rather than the 306 used by the other file methods.
        /// </summary>
        private void WriteResponseLog() {
            nsoftware.core.j2cs.ibo11d writer = null;
            try {
                writer = new nsoftware.core.j2cs.ibo11d(nsoftware.core.j2cs.ibo11n.a(logFile.c()), true);
                writer.a((nsoftware.core.j2cs.ibo11n.a("================ BEGIN OFX RESPONSE =================\r\n\r\n")).d());
                writer.a(bb());
                writer.a((nsoftware.core.j2cs.ibo11n.a("\r\n\r\n================= END OFX RESPONSE ==================")).d());
                writer.d();
            } catch (System.IO.IOException) {
                throw new ibo11b2(304, nsoftware.core.j2cs.ibo11n.a("Cannot append to OFX log file."));
            } finally {
                try {
                    if (writer != null) {
                        writer.d();
                    }
                } catch (System.IO.IOException) {
                }
            }
        }

        /// <summary>
        /// Runs a full exchange with the server. Sets content type application/x-ofx, runs ai,
        /// builds the request with real credentials and calls lv.y. It then hands the bytes to
        /// base.b, and ah(a1()) sends them to the configured URL.
        /// </summary>
        protected internal void az() {
            ac(nsoftware.core.j2cs.ibo11n.a("application/x-ofx"));
            ai();
            ibo11g request = new ibo11g();
            a(request, true);
            this.lv.y();
            base.b(request.c().d());
            // The request log is written before ah, so it exists even when sending throws. The
            // response log is written only after ah returns.
            if (logFile.b() > 0) {
                WriteRequestLog();
            }

            ah(a1());
            if (logFile.b() > 0) {
                WriteResponseLog();
            }

            try {
                // The reply from bb() goes through cr.i into lv.h. ak then checks its status, with
                // the same error mapping as n and q.
                lv.h(cr.i(bb()));
                ak();
            } catch (ibo11bp e) {
                if (e.di == 207) {
                    throw new ibo11bs(2002);
                }

                if (e.di == 10201) {
                    throw new ibo11bs(2003);
                }

                throw e;
            }
        }

        /// <summary>
        /// The default status check starts from the root path (empty string). Subclasses can
        /// override it to call x with the path of their own response element.
        /// </summary>
        protected internal virtual void ak() {
            x(nsoftware.core.j2cs.ibo11n.a(""));
        }

        /// <summary>
        /// Moves lv to A_0 and looks for STATUS/CODE below it. SEVERITY and MESSAGE are looked up
        /// with ../ because lv now sits on CODE. A reply without STATUS/CODE leaves statusCode at 0
        /// and passes.
        /// </summary>
        protected internal void x(nsoftware.core.j2cs.ibo11n A_0) {
            lv.j(A_0);
            int statusCode = 0;
            nsoftware.core.j2cs.ibo11n statusMessage = nsoftware.core.j2cs.ibo11n.a("");
            ibo11g severity = new ibo11g();
            ibo11g errMessage = new ibo11g();
            if (lv.c(nsoftware.core.j2cs.ibo11n.a("STATUS/CODE"))) {
                lv.j(nsoftware.core.j2cs.ibo11n.a("STATUS/CODE"));
                statusCode = y(lv.ab());
            }

            if (lv.c(nsoftware.core.j2cs.ibo11n.a("../SEVERITY"))) {
                lv.j(nsoftware.core.j2cs.ibo11n.a("../SEVERITY"));
                severity.e(lv.ab());
            }

            // The server's MESSAGE text wins. GetStatusMessage is only a fallback when the reply
            // has none.
            if (lv.c(nsoftware.core.j2cs.ibo11n.a("../MESSAGE"))) {
                lv.j(nsoftware.core.j2cs.ibo11n.a("../MESSAGE"));
                statusMessage = lv.ab();
            } else {
                statusMessage = GetStatusMessage(statusCode);
            }

            // Any nonzero code throws ibo11bs 2001. With code 15500 and no MESSAGE, the text is
            // "OFX server error (15500): Signon (user ID or password) invalid".
            if (statusCode != 0) {
                errMessage.e(nsoftware.core.j2cs.ibo11n.a("OFX server error ("));
                errMessage.c(statusCode);
                errMessage.e(nsoftware.core.j2cs.ibo11n.a("): "));
                errMessage.e(statusMessage);
                throw new ibo11bs(2001, errMessage.c());
            }

            lv.j(nsoftware.core.j2cs.ibo11n.a("../../"));
        }

        /// <summary>
        /// int.Parse with the current culture: "15500" gives 15500. Empty or non-numeric text
        /// throws FormatException, and values beyond int range throw OverflowException; neither is
        /// wrapped here.
        /// </summary>
        protected internal int y(nsoftware.core.j2cs.ibo11n A_0) {
            int xt = int.Parse(nsoftware.core.j2cs.ibo11n.a(A_0));
            int r = xt;
            return r;
        }

        /// <summary>
        /// Reads the element at path A_2 from A_1 into A_0. A missing optional field writes an
        /// empty string. A missing required one throws ibo11bp "Required field missing.".
        /// </summary>
        protected internal void a(ibo11g A_0, ibo11an A_1, nsoftware.core.j2cs.ibo11n A_2, bool A_3) {
            if (!A_1.c(A_2)) {
                if (!A_3) {
                    A_0.a(nsoftware.core.j2cs.ibo11n.a(""));
                } else {
                    throw new ibo11bp(nsoftware.core.j2cs.ibo11n.a("Required field missing."));
                }
            } else {
                A_1.j(A_2);
                A_0.a(A_1.ab());
            }
        }

        /// <summary>
        /// Does the same lookup but returns the value. A missing required field throws ibo11bs 2000
        /// rather than ibo11bp, and a missing optional one yields an empty string.
        /// </summary>
        protected internal nsoftware.core.j2cs.ibo11n a(ibo11an A_0, nsoftware.core.j2cs.ibo11n A_1, bool A_2) {
            nsoftware.core.j2cs.ibo11n r;
            if (!A_0.c(A_1)) {
                if (!A_2) {
                    r = nsoftware.core.j2cs.ibo11n.a("");
                } else {
                    throw new ibo11bs(2000);
                }
            } else {
                A_0.j(A_1);
                r = A_0.ab();
            }

            return r;
        }

        /// <summary>
        /// Fallback texts for server status codes, used by x only when the reply has no MESSAGE.
        /// Unlisted codes such as 2013 or 9999 get "Unknown server error.".
        /// </summary>
        private static nsoftware.core.j2cs.ibo11n GetStatusMessage(int A_0) {
            nsoftware.core.j2cs.ibo11n mt;
            int statusCode = A_0;
            switch (statusCode) {
                case 2000:
                    mt = nsoftware.core.j2cs.ibo11n.a("General error");
                    break;

                case 2001:
                    mt = nsoftware.core.j2cs.ibo11n.a("Invalid account");
                    break;

                case 2002:
                    mt = nsoftware.core.j2cs.ibo11n.a("General account error");
                    break;

                case 2003:
                    mt = nsoftware.core.j2cs.ibo11n.a("Account not found");
                    break;

                case 2004:
                    mt = nsoftware.core.j2cs.ibo11n.a("Account closed");
                    break;

                case 2005:
                    mt = nsoftware.core.j2cs.ibo11n.a("Account not authorized");
                    break;

                case 2006:
                    mt = nsoftware.core.j2cs.ibo11n.a("Source account not found");
                    break;

                case 2007:
                    mt = nsoftware.core.j2cs.ibo11n.a("Source account closed");
                    break;

                case 2008:
                    mt = nsoftware.core.j2cs.ibo11n.a("Source account not authorized");
                    break;

                case 2009:
                    mt = nsoftware.core.j2cs.ibo11n.a("Destination account not found");
                    break;

                case 2010:
                    mt = nsoftware.core.j2cs.ibo11n.a("Destination account closed");
                    break;

                case 2011:
                    mt = nsoftware.core.j2cs.ibo11n.a("Destination account not authorized");
                    break;

                case 2012:
                    mt = nsoftware.core.j2cs.ibo11n.a("Invalid amount");
                    break;

                case 2014:
                    mt = nsoftware.core.j2cs.ibo11n.a("Date too soon");
                    break;

                case 2015:
                    mt = nsoftware.core.j2cs.ibo11n.a("Date too far in future");
                    break;

                case 2016:
                    mt = nsoftware.core.j2cs.ibo11n.a("Already committed");
                    break;

                case 2017:
                    mt = nsoftware.core.j2cs.ibo11n.a("Already canceled");
                    break;

                case 2018:
                    mt = nsoftware.core.j2cs.ibo11n.a("Unknown server ID");
                    break;

                case 2019:
                    mt = nsoftware.core.j2cs.ibo11n.a("Duplicate request");
                    break;

                case 2020:
                    mt = nsoftware.core.j2cs.ibo11n.a("Invalid date");
                    break;

                case 2021:
                    mt = nsoftware.core.j2cs.ibo11n.a("Unsupported version");
                    break;

                case 2022:
                    mt = nsoftware.core.j2cs.ibo11n.a("Invalid TAN");
                    break;

                case 10000:
                    mt = nsoftware.core.j2cs.ibo11n.a("Stop check in process");
                    break;

                case 10500:
                    mt = nsoftware.core.j2cs.ibo11n.a("Too many checks to process");
                    break;

                case 10501:
                    mt = nsoftware.core.j2cs.ibo11n.a("Invalid payee");
                    break;

                case 10502:
                    mt = nsoftware.core.j2cs.ibo11n.a("Invalid payee address");
                    break;

                case 10503:
                    mt = nsoftware.core.j2cs.ibo11n.a("Invalid payee account number");
                    break;

                case 10504:
                    mt = nsoftware.core.j2cs.ibo11n.a("Insufficient funds");
                    break;

                case 10505:
                    mt = nsoftware.core.j2cs.ibo11n.a("Cannot modify element");
                    break;

                case 10506:
                    mt = nsoftware.core.j2cs.ibo11n.a("Cannot modify source account");
                    break;

                case 10507:
                    mt = nsoftware.core.j2cs.ibo11n.a("Cannot modify destination account");
                    break;

                case 10508:
                    mt = nsoftware.core.j2cs.ibo11n.a("Invalid frequency");
                    break;

                case 10509:
                    mt = nsoftware.core.j2cs.ibo11n.a("Model already canceled");
                    break;

                case 10510:
                    mt = nsoftware.core.j2cs.ibo11n.a("Invalid payee ID");
                    break;

                case 10511:
                    mt = nsoftware.core.j2cs.ibo11n.a("Invalid payee city");
                    break;

                case 10512:
                    mt = nsoftware.core.j2cs.ibo11n.a("Invalid payee state");
                    break;

                case 10513:
                    mt = nsoftware.core.j2cs.ibo11n.a("Invalid payee postal code");
                    break;

                case 10514:
                    mt = nsoftware.core.j2cs.ibo11n.a("Bank payment already processed");
                    break;

                case 10515:
                    mt = nsoftware.core.j2cs.ibo11n.a("Payee not modifiable by client");
                    break;

                case 10516:
                    mt = nsoftware.core.j2cs.ibo11n.a("Wire beneficiary invalid");
                    break;

                case 10517:
                    mt = nsoftware.core.j2cs.ibo11n.a("Invalid payee name");
                    break;

                case 10518:
                    mt = nsoftware.core.j2cs.ibo11n.a("Unknown model ID");
                    break;

                case 10519:
                    mt = nsoftware.core.j2cs.ibo11n.a("Invalid payee list ID");
                    break;

                case 12250:
                    mt = nsoftware.core.j2cs.ibo11n.a("Investment transaction download not supported");
                    break;

                case 12251:
                    mt = nsoftware.core.j2cs.ibo11n.a("Investment position download not supported");
                    break;

                case 12252:
                    mt = nsoftware.core.j2cs.ibo11n.a("Investment positions for specified date not available");
                    break;

                case 12253:
                    mt = nsoftware.core.j2cs.ibo11n.a("Investment open order download not supported");
                    break;

                case 12254:
                    mt = nsoftware.core.j2cs.ibo11n.a("Investment balances download not supported");
                    break;

                case 12500:
                    mt = nsoftware.core.j2cs.ibo11n.a("One or more securities not found");
                    break;

                case 13000:
                    mt = nsoftware.core.j2cs.ibo11n.a("User ID & password will be sent out-of-band");
                    break;

                case 13500:
                    mt = nsoftware.core.j2cs.ibo11n.a("Unable to enroll user");
                    break;

                case 13501:
                    mt = nsoftware.core.j2cs.ibo11n.a("User already enrolled");
                    break;

                case 13502:
                    mt = nsoftware.core.j2cs.ibo11n.a("Invalid service");
                    break;

                case 13503:
                    mt = nsoftware.core.j2cs.ibo11n.a("Cannot change user information");
                    break;

                case 15000:
                    mt = nsoftware.core.j2cs.ibo11n.a("Must change user password");
                    break;

                case 15500:
                    mt = nsoftware.core.j2cs.ibo11n.a("Signon (user ID or password) invalid");
                    break;

                case 15501:
                    mt = nsoftware.core.j2cs.ibo11n.a("Customer account already in use");
                    break;

                case 15502:
                    mt = nsoftware.core.j2cs.ibo11n.a("USERPASS lockout");
                    break;

                case 15503:
                    mt = nsoftware.core.j2cs.ibo11n.a("Could not change password");
                    break;

                case 15504:
                    mt = nsoftware.core.j2cs.ibo11n.a("Could not provide random data");
                    break;

                case 16500:
                    mt = nsoftware.core.j2cs.ibo11n.a("HTML not allowed");
                    break;

                case 16501:
                    mt = nsoftware.core.j2cs.ibo11n.a("Unknown mail To:");
                    break;

                case 16502:
                    mt = nsoftware.core.j2cs.ibo11n.a("Invalid URL");
                    break;

                case 16503:
                    mt = nsoftware.core.j2cs.ibo11n.a("Unable to get URL");
                    break;

                default:
                    mt = nsoftware.core.j2cs.ibo11n.a("Unknown server error.");
                    break;
            }

            return mt;
        }

        /// <summary>
        /// Passes a fixed list of OFX element names to lv.b during Initialize. Names given through
        /// the ExtraTags setting go through the same lv.b call later, so either way of adding a
        /// name reaches lv identically.
        /// </summary>
        private void AddKnownTags() {
            lv.b(nsoftware.core.j2cs.ibo11n.a("SIGNUPQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("SIGNUPS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("EMAILACCESS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("WARNING"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("CLIENTENROLL"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("WEBENROLL"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("OTHERENROLL"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("CLIENTACTREQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("WEBACTREQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("OFXTAN"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("CHGUSERINFO"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("USERPASS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("USERCRED1"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("USERCRED2"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("ENROLLTRNRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("ENROLLRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("ENROLLRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("CHGUSERINFORQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("CHGUSERINFORS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("CHGUSERINFOSYNCRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("CHGUSERINFOSYNCRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("ACCTINFORQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("ACCTINFORS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("ACCTINFO"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("SUBACCTTO"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("SUBACCTFROM"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("SVCADD"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("SVCDEL"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("ACCTREQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("ACCTSYNCRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("ACCTSYNCRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("BILLPAYOL"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("BILLUPLOAD"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("UPLOADSUP"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("UPLOADLIMIT"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("BILLPAYENC"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("MSGSETV1"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("XFERPROF"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("PMTPROF"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("EMAILPROF"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("XFERENH"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("MSGACCT"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("MSGPROCENT"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("MSGROLE"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("MSGROUTE"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("MSGTODEPACCTINFO"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("MSGTODEPACCTV1"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("MSGFROMDEPACCTINFO"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("MSGFROMDEPACCTV1"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("MSGLOANPROF"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("MSGINVPROF"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("MSGINVOO"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("UTILPROF"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("INVACCTSUP"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("STMTRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("STMTENDRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("DTEND"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("STMTSYNCRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("INTRARQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("INTRAMODRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("INTRACANRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("INTERRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("INTERMODRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("INTERCANRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("WIRERQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("WIRECANRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("RECINTRARQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("RECINTRAMODRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("RECINTRACANRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("RECINTERRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("RECINTERMODRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("RECINTERCANRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("BANKMAILRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("CCSTMTRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("INTRASYNCRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("INTERSYNCRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("WIRESYNCRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("RECINTRASYNCRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("RECINTERSYNCRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("BANKMAILSYNCRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("CCSTMTSYNCRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("STMTTRNRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("STMTENDRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("STMTSYNCRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("STMTTRNRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("INTRARS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("INTRAMODRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("INTRACANRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("INTERRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("INTERMODRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("INTERCANRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("WIRERS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("WIRECANRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("RECINTRARS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("RECINTRAMODRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("RECINTRACANRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("RECINTERRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("RECINTERMODRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("RECINTERCANRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("BANKMAILRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("CHKMAILRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("DEPMAILRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("RECXFERLIST"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("INTRASYNCRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("INTERSYNCRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("WIRESYNCRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("RECINTRASYNCRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("RECINTERSYNCRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("BANKMAILSYNCRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("BANKACCTINFO"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("CCACCTINFO"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("BANKTRANLIST"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("LEDGERBAL"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("AVAILBAL"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("CCCLOSING"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("CLOSING"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("DTOPEN"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("STMTDATE"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("CHKRANGE"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("CHKDESC"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("PENDFOR"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("XFERINFO"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("WORKERPART"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("WIREBENEFICIARY"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("WIREDESTBANK"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("EXTBANKDESC"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("ENDFISCALYEAR"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("ENDCALYEAR"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("BILLPAYMSGSET"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("BILLPAYMSGSETV1"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("PMTINFO"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("PMTACTION"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("WHENMAKE"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("WHENPROCESS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("PMTRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("PMTMODRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("PMTCANCRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("PMTINQRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("PAYEERQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("PAYEEMODRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("PAYEEDELRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("PMTRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("PMTMODRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("PMTCANCRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("PMTINQTRNRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("PMTINQRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("PAYEERS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("PAYEEMODRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("PAYEEDELRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("BPACCTINFO"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("PMTINFO"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("PAYEE"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("EMC"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("EMP"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("INVOICE"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("DISCOUNT"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("ADJUSTMENT"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("LINEITEM"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("EXTDPAYEE"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("PAYEE"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("PMTSYNCRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("PAYEESYNCRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("PMTMAILSYNCRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("PMTSYNCRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("PMTSYNCTRNRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("PAYEESYNCRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("PMTMAILSYNCRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("PMTMAILRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("PMTMAILRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("BILLADDRESS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("USPSSTDZDCITY"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("USPSSTDZDSTATE"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("USPSSTDZD"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("NONSTANDARD"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("SECLISTRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("SECRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("SECID"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("SECLIST"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("SECINFO"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("DEBTINFO"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("MFINFO"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("MFASSETCLASS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("PORTION"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("FIMFASSETCLASS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("FIPORTION"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("OPTINFO"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("OTHERINFO"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("STOCKINFO"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("INVACCTFROM"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("INVACCTTO"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("INVACCTINFO"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("INVSTMTRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("DTPROFUP"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("INCTRAN"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("INCPOS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("INCBAL"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("TRANDETLEVEL"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("INVTRANLIST"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("INVBANKTRAN"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("INVTRAN"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("INVBUY"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("INVSELL"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("BUYDEBT"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("BUYMF"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("BUYOPT"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("BUYOTHER"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("BUYSTOCK"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("CLOSUREOPT"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("INCOME"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("INVEXPENSE"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("JRNLFUND"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("JRNLSEC"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("MARGININTEREST"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("REINVEST"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("RETOFCAP"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("SELLDEBT"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("SELLMF"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("SELLOPT"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("SELLOTHER"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("SELLSTOCK"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("SPLIT"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("TRANSFER"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("INVOOLIST"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("OO"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("OOBUYDEBT"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("OOBUYMF"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("OOBUYOPT"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("OOBUYOTHER"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("OOBUYSTOCK"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("OOSELLDEBT"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("OOSELLMF"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("OOSELLOPT"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("OOSELLOTHER"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("OOSELLSTOCK"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("INVPOSLIST"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("INVPOS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("POSDEBT"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("POSMF"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("POSOPT"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("POSOTHER"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("POSSTOCK"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("INVBAL"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("BALLIST"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("INVLOANBAL"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("INV401KBAL"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("LOAN"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("INVMAILSYNCRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("INVMAILSYNCRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("INVMAILRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("INVMAILRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("OLBTRNINFO"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("SRCTRNINFO"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("DSTTRNINFO"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("EMPLOYERDIST"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("PARTCONT"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("EMPLOYERCONT"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("EMPLOYERMATCH"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("EMPCONTINCATR"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("MAILRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("MAIL"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("MSGBODY"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("MAILRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("MAILSYNCRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("MAILSYNCRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("GETMIMERQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("GETMIMERS"));
            // The root OFX element and the shared STATUS, balance, account and currency aggregates
            // are passed in the same way as the message-specific names above.
            lv.b(nsoftware.core.j2cs.ibo11n.a("OFX"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("STATUS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("BAL"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("BANKACCTFROM"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("BANKACCTTO"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("CCACCTFROM"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("CCACCTTO"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("CURRENCY"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("ORIGCURRENCY"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("CURRATE"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("CURSYM"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("DTACCTUP"));
            // Profile and signon names, including the MFA challenge elements, complete the list.
            lv.b(nsoftware.core.j2cs.ibo11n.a("PROFRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("PROFRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("MSGSETLIST"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("MSGSETCORE"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("SIGNONINFOLIST"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("SIGNONINFO"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("ACCESSKEYREQUIRED"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("FORCEPINCHANGE"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("CHGPINFIRST"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("CLIENTUIDREQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("AUTHTOKENFIRST"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("USERKEYACTREQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("SONRQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("FI"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("MFACHALLENGEA"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("SONRS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("CHALLENGERQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("CHALLENGERS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("MFACHALLENGERQ"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("MFACHALLENGERS"));
            lv.b(nsoftware.core.j2cs.ibo11n.a("MFACHALLENGE"));
        }
    }
}
