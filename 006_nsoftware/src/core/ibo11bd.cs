/*
 * Holds a broken-down date and time with a UTC offset, formats it through a pattern of repeated
 * letters, and turns it back into a System.DateTime. The constructors copy the parts of a DateTime
 * through SetFrom and take the offset from the current time zone; the setters change single parts.
 * The pattern method a(output, format) walks the format one run of equal characters at a time and
 * writes each run through AppendNumber or the name tables. The static a formats the current time
 * the same way. c rebuilds a DateTime and shifts it from the stored offset to local time, but only
 * after an offset was set through b(int).
 */
using nsoftware.core;
using nsoftware.core.j2cs;
using System;

namespace nsoftware.core
{
    internal class ibo11bd
    {
        private int year = 0;
        private int month = 0;
        private int day = 0;
        /// <summary>
        /// 0 is Sunday, as in System.DayOfWeek, which matches the order of the three day-name
        /// tables.
        /// </summary>
        private int dayOfWeek = 0;
        private int hour = 0;
        private int minute = 0;
        private int second = 0;
        private int millisecond = 0;
        /// <summary>
        /// Set only by SetFrom, so changing hour through d leaves it unchanged. It drives both b
        /// and the A pattern letter.
        /// </summary>
        private bool isMorning = true;
        /// <summary>
        /// Taken from the current zone in the constructor. For a zone behind UTC both parts are
        /// negative, for example -3 and -30 for three and a half hours behind, which is why G
        /// applies Math.Abs to the minutes.
        /// </summary>
        private int utcOffsetHours = 0;
        private int utcOffsetMinutes = 0;
        /// <summary>
        /// True only after b(int) sets the offset; the constructor's offset leaves it false, and c
        /// converts only when it is true.
        /// </summary>
        private bool utcOffsetGiven = false;
        /// <summary>
        /// Indexed by offset hours plus 12, covering -12 to +12 in 25 entries; empty entries give
        /// no name for that hour.
        /// </summary>
        private static ibo11n[] timeZoneNames = {
            ibo11n.a("IDLW"),
            ibo11n.a("NT"),
            ibo11n.a("AHST"),
            ibo11n.a("YST"),
            ibo11n.a("PST"),
            ibo11n.a("MST"),
            ibo11n.a("CST"),
            ibo11n.a("EST"),
            ibo11n.a("AST"),
            ibo11n.a(""),
            ibo11n.a("AT"),
            ibo11n.a("WAT"),
            ibo11n.a("GMT"),
            ibo11n.a("CET"),
            ibo11n.a("EET"),
            ibo11n.a("BT"),
            ibo11n.a(""),
            ibo11n.a(""),
            ibo11n.a(""),
            ibo11n.a(""),
            ibo11n.a("CCT"),
            ibo11n.a("JST"),
            ibo11n.a("GST"),
            ibo11n.a(""),
            ibo11n.a("IDLE")
        };
        private static ibo11n[] shortMonthNames = {
            ibo11n.a("Jan"),
            ibo11n.a("Feb"),
            ibo11n.a("Mar"),
            ibo11n.a("Apr"),
            ibo11n.a("May"),
            ibo11n.a("Jun"),
            ibo11n.a("Jul"),
            ibo11n.a("Aug"),
            ibo11n.a("Sep"),
            ibo11n.a("Oct"),
            ibo11n.a("Nov"),
            ibo11n.a("Dec")
        };
        private static ibo11n[] monthNames = {
            ibo11n.a("January"),
            ibo11n.a("February"),
            ibo11n.a("March"),
            ibo11n.a("April"),
            ibo11n.a("May"),
            ibo11n.a("June"),
            ibo11n.a("July"),
            ibo11n.a("August"),
            ibo11n.a("September"),
            ibo11n.a("October"),
            ibo11n.a("November"),
            ibo11n.a("December")
        };
        private static ibo11n[] twoLetterDayNames = {
            ibo11n.a("Su"),
            ibo11n.a("Mo"),
            ibo11n.a("Tu"),
            ibo11n.a("We"),
            ibo11n.a("Th"),
            ibo11n.a("Fr"),
            ibo11n.a("Sa")
        };
        private static ibo11n[] shortDayNames = {
            ibo11n.a("Sun"),
            ibo11n.a("Mon"),
            ibo11n.a("Tue"),
            ibo11n.a("Wed"),
            ibo11n.a("Thu"),
            ibo11n.a("Fri"),
            ibo11n.a("Sat")
        };
        private static ibo11n[] dayNames = {
            ibo11n.a("Sunday"),
            ibo11n.a("Monday"),
            ibo11n.a("Tuesday"),
            ibo11n.a("Wednesday"),
            ibo11n.a("Thursday"),
            ibo11n.a("Friday"),
            ibo11n.a("Saturday")
        };
        
        /// <summary>
        /// With false, every date and time part stays zero, while the offset still comes from the
        /// current zone at this moment.
        /// </summary>
        public ibo11bd(bool useCurrent) : this(useCurrent, System.DateTime.Now)
        {
        }
        
        public ibo11bd(System.DateTime dateTime) : this(true, dateTime)
        {
        }
        
        /// <summary>
        /// The offset is looked up for dateTime itself, so daylight saving in force at that moment
        /// is included.
        /// </summary>
        protected ibo11bd(bool setFields, System.DateTime dateTime)
        {
            if (setFields)
            {
                this.SetFrom(dateTime);
            }
            System.TimeSpan utcOffset = System.TimeZone.CurrentTimeZone.GetUtcOffset(dateTime);
            utcOffsetHours = utcOffset.Hours;
            utcOffsetMinutes = utcOffset.Minutes;
        }
        
        private void SetFrom(System.DateTime dateTime)
        {
            year = dateTime.Year;
            month = dateTime.Month;
            day = dateTime.Day;
            dayOfWeek = (int) dateTime.DayOfWeek;
            isMorning = dateTime.Hour < 12;
            hour = dateTime.Hour;
            minute = dateTime.Minute;
            second = dateTime.Second;
            millisecond = dateTime.Millisecond;
        }
        
        /// <summary>
        /// Subtracts 12 when SetFrom saw an hour of 12 or later, so 15 gives 3 and 12 gives 0; the
        /// h letter prints a 0 result as 12.
        /// </summary>
        public int b()
        {
            int result = hour - (isMorning ? 0 : 12);
            return result;
        }
        
        public void c(int value)
        {
            year = value;
        }
        
        public void h(int value)
        {
            month = value;
        }
        
        public void g(int value)
        {
            day = value;
        }
        
        public void d(int value)
        {
            hour = value;
        }
        
        public void e(int value)
        {
            minute = value;
        }
        
        public void a(int value)
        {
            second = value;
        }
        
        public void f(int value)
        {
            millisecond = value;
        }
        
        /// <summary>
        /// Sets a whole-hour offset, drops any minutes, and marks the offset as given, which makes
        /// c convert from it.
        /// </summary>
        public void b(int value)
        {
            utcOffsetHours = value;
            utcOffsetMinutes = 0;
            utcOffsetGiven = true;
        }
        
        /// <summary>
        /// Worked lookups: -5 reads position 7, EST; 0 reads position 12, GMT; +9 reads position
        /// 21, JST.
        /// </summary>
        public ibo11n a()
        {
            // Zones off the whole hours of the table (-12 to +12) have no name.
            ibo11n result = utcOffsetMinutes == 0 && utcOffsetHours >= -12 && utcOffsetHours <= 12 ? timeZoneNames[utcOffsetHours + 12] : ibo11n.a("");
            return result;
        }
        
        /// <summary>
        /// A run such as MMM is counted as one symbol with count 3 before the switch. Letters are
        /// case-sensitive: M is month and m is minute, H is the 24-hour clock and h the 12-hour
        /// clock. Any other character is copied as it stands, run included.
        /// </summary>
        public void a(ibo11g output, ibo11n format)
        {
            ibo11g pattern = new ibo11g();
            pattern.a(format);
            for (int position = 0; position < pattern.b(); position++)
            {
                int count = 1;
                char symbol = pattern.a(position);
                // Extends the run while the next character is the same, leaving position on its
                // last character so the for loop's increment starts the next run.
                while (position + 1 < pattern.b() && pattern.a(position + 1) == symbol)
                {
                    position++;
                    count++;
                }
                int twelveHour;
                int offset;
                char current = symbol;
                switch (current)
                {
                    case 'A':
                    {
                        switch (count)
                        {
                            case 1:
                                output.e(ibo11n.a(isMorning ? "A" : "P"));
                                break;
                            default:
                                output.e(ibo11n.a(isMorning ? "AM" : "PM"));
                                break;
                        }
                        break;
                    }
                    case 'D':
                    {
                        switch (count)
                        {
                            case 1:
                                output.e(twoLetterDayNames[dayOfWeek]);
                                break;
                            case 2:
                                output.e(shortDayNames[dayOfWeek]);
                                break;
                            default:
                                output.e(dayNames[dayOfWeek]);
                                break;
                        }
                        break;
                    }
                    // Writes a sign, then the hours padded to Min(count, 2) digits; three or more
                    // letters add two minute digits. GGG at five and a half hours ahead gives
                    // +0530, and G at five hours behind gives -5.
                    case 'G':
                    {
                        offset = utcOffsetHours;
                        if (offset < 0)
                        {
                            output.e(ibo11n.a("-"));
                            offset = -offset;
                        }
                        else
                        {
                            output.e(ibo11n.a("+"));
                        }
                        this.AppendNumber(output, offset, Min(count, 2), '0', false);
                        if (count > 2)
                        {
                            this.AppendNumber(output, System.Math.Abs(utcOffsetMinutes), 2, '0', false);
                        }
                        break;
                    }
                    case 'H':
                    {
                        this.AppendNumber(output, hour, Min(count, 2), '0', false);
                        break;
                    }
                    case 'M':
                    {
                        switch (count)
                        {
                            case 1:
                            case 2:
                                // This four-argument AppendNumber truncates, unlike the other
                                // number letters, so month and year values wider than the width
                                // are shortened.
                                this.AppendNumber(output, month, Min(count, 2), '0');
                                break;
                            case 3:
                                // The name tables are 0-based, so month 1 reads index 0; a month
                                // of 0, as left by the false constructor, falls outside them.
                                output.e(shortMonthNames[month - 1]);
                                break;
                            default:
                                output.e(monthNames[month - 1]);
                                break;
                        }
                        break;
                    }
                    // One to three letters ask for two digits and four or more ask for four. A
                    // longer value loses digits.b() - width characters through digits.d, so a
                    // four-digit year under YY keeps two.
                    case 'Y':
                    {
                        switch (count)
                        {
                            case 1:
                            case 2:
                            case 3:
                                this.AppendNumber(output, year, Min(count, 2), '0');
                                break;
                            default:
                                this.AppendNumber(output, year, Min(count, 4), '0');
                                break;
                        }
                        break;
                    }
                    case 'Z':
                    {
                        output.e(this.a());
                        break;
                    }
                    case 'd':
                    {
                        this.AppendNumber(output, day, Min(count, 2), '0', false);
                        break;
                    }
                    case 'h':
                    {
                        // b gives 0 at both midnight and noon, which the 12-hour clock writes as
                        // 12.
                        twelveHour = b();
                        if (twelveHour == 0)
                        {
                            this.AppendNumber(output, 12, Min(count, 2), '0', false);
                        }
                        else
                        {
                            this.AppendNumber(output, twelveHour, Min(count, 2), '0', false);
                        }
                        break;
                    }
                    case 'm':
                    {
                        this.AppendNumber(output, minute, Min(count, 2), '0', false);
                        break;
                    }
                    case 's':
                    {
                        this.AppendNumber(output, second, Min(count, 2), '0', false);
                        break;
                    }
                    case 'x':
                    {
                        // Milliseconds take three places with zero padding, so 45 is written as
                        // 045.
                        this.AppendNumber(output, millisecond, 3, '0', false);
                        break;
                    }
                    default:
                    {
                        // Characters without a meaning are repeated as many times as the run was
                        // long, so separators such as -- pass through unchanged.
                        while (count-- > 0)
                        {
                            output.a(symbol);
                        }
                        break;
                    }
                }
            }
        }
        
        private static int Min(int first, int second)
        {
            int result = first <= second ? first : second;
            return result;
        }
        
        /// <summary>
        /// Formats the moment of the call, using the current zone's offset for G and Z.
        /// </summary>
        public static ibo11n a(ibo11n format)
        {
            ibo11bd now = new ibo11bd(true);
            ibo11g output = new ibo11g();
            now.a(output, format);
            ibo11n result = output.c();
            return result;
        }
        
        private void AppendNumber(ibo11g output, int value, int width, char padding)
        {
            this.AppendNumber(output, value, width, padding, true);
        }
        
        /// <summary>
        /// Writes a minus sign first for negative values, then pads on the left, so 7 at width 2
        /// gives 07. When truncate is set and the digits exceed the width, the excess is removed
        /// through d. Without truncate a wider value is written in full, so hour 15 under a single
        /// H stays 15.
        /// </summary>
        private void AppendNumber(ibo11g output, int value, int width, char padding, bool truncate)
        {
            ibo11g digits = new ibo11g();
            if (value < 0)
            {
                output.e(ibo11n.a("-"));
                value = -value;
            }
            digits.c(value);
            // The padding count uses only the digit length, so a minus sign written earlier does
            // not count toward the width.
            for (int index = 0; index < width - digits.b(); index++)
            {
                output.a(padding);
            }
            if (truncate && width < digits.b())
            {
                digits.d(digits.b() - width);
            }
            output.e(digits.c());
        }
        
        /// <summary>
        /// The DateTime constructor throws ArgumentOutOfRangeException when the stored parts are
        /// out of range, as with the zero parts left by the false constructor.
        /// </summary>
        public System.DateTime c()
        {
            System.TimeZone zone = System.TimeZone.CurrentTimeZone;
            System.DateTime universal = new System.DateTime(year, month, day, hour, minute, second, millisecond);
            // A time without an offset of its own is already local time, in its own season.
            if (!utcOffsetGiven)
            {
                return universal;
            }
            // Subtracting the given offset turns the wall time into UTC, so 10:00 at +2 becomes
            // 08:00, before the zone converts it to the machine's local time.
            universal = universal.AddHours((double) (-utcOffsetHours));
            System.DateTime result = zone.ToLocalTime(universal);
            return result;
        }
    }
}
