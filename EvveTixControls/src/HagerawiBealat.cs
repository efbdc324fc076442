/*
 * Builds a table of holidays and observances for one Ethiopian year, keyed by date text
 * day/month/year with no padding on day or month. Fixed-date entries go in first. Christmas and an
 * entry 44 days before it follow, both worked out from a Gregorian date. Then come the entries
 * BahreHasabDetails gives for the year, and last the Sundays before and during Great Lent, which
 * depend on the Lent start found among those entries. Fixed entries write the year as
 * Year.ToString("0000") and the others as a plain number, so the keys agree for four-digit years.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms.Internals;

namespace EvveTix.Controls
{
    public class HagerawiBealat
    {
        public int Year { get; set; }
        public Dictionary<string, string> Bealat { get; set; }

        public HagerawiBealat(int year)
        {
            Year = year;
            Bealat = new Dictionary<string, string>();
            // Bealat is filled once here; setting Year later does not rebuild it.
            PopulateBealat();
        }

        private void PopulateBealat()
        {
            string[] lentSundays = { "ዘወረደ", "ቅድስት", "ምኩራብ", "መጻዕጉ", "ደብረዘይት", "ገብርኂር", "ኒቆዲሞስ", "ሆሳእና", "ትንሳኤ" };
            Beal beal = new Beal(Year, 1, 1);
            BahreHasabDetails bahreHasabDetails = new BahreHasabDetails(Year);
            // Dictionary.Add throws on a repeated key, so these unchecked adds need dates that
            // differ from each other.
            Bealat.Add("1/1/" + Year.ToString("0000"), beal.Zemenu + "  -  New Year");
            Bealat.Add("17/1/" + Year.ToString("0000"), "መስቀል  -  Finding of the True Cross");
            // etdate holds the Gregorian date 7 January of Year + 8, which falls inside Ethiopian
            // year Year. Example: Year 2016 gives 7/1/2024, which converts to 28/4/2016; 44 days
            // earlier, 24/11/2023 converts to 14/3/2016.
            EtGrDate etdate = new EtGrDate(7, 1, Year + 8);
            DateTime grdate = new DateTime(etdate.Year, etdate.Month, etdate.Day);
            grdate = grdate.AddDays(-44);
            var date = EtGrDate.ToEth(etdate);
            EtGrDate fast = EtGrDate.ToEth(new EtGrDate(grdate.Day, grdate.Month, grdate.Year));
            Bealat.Add($"{fast.Day}/{fast.Month}/{fast.Year}", "ፆመ ነቢያት(ናይ ገና ፆም) -");
            Bealat.Add($"{date.Day}/{date.Month}/{date.Year}", "ልደት - Christmas");
            Bealat.Add("11/5/" + Year.ToString("0000"), "ጥምቀት   -  Epiphany");
            // The year bounds are strict, so Year 1967 is the first year to get the 11/6 entry.
            if (Year > 1966)
            {
                Bealat.Add("11/6/" + Year.ToString("0000"), "ምጅማር ብረታዊ ቃልሲ ህዝባዊ ወያነ ሓርነት ትግራይ (፪ ወያነ)");
            }
            if (Year > 1887)
            {

                Bealat.Add("23/6/" + Year.ToString("0000"), "በዓል ዓወት ኲናት ዓድዋ   -  Victory of Adwa");
            }
            if (Year > 1982)
            {
                Bealat.Add("20/9/" + Year.ToString("0000"), "ውድቀት ደርጊ    -  Downfall of the Derg Regime");
            }
            if (Year > 1979)
            {
                Bealat.Add("15/10/" + Year.ToString("0000"), "መዓልቲ ሰማእታት   -  Martyrs' Day");
            }
            if (Year > 1934)
            {
                Bealat.Add("2/13/" + Year.ToString("0000"), "ምጅማር ብረታዊ ቃልሲ ቀዳማይ ወያነ");
            }
            Bealat.Add("1/12/" + Year.ToString("0000"), "ፆም ፍልሰታ- St. Mary's Fast");
            Bealat.Add("16/12/" + Year.ToString("0000"), " ኣሸንዳ -Assumption of St. Mary's Body ");
            Bealat.Add("13/12/" + Year.ToString("0000"), " ደብረ ታቦር (ሆያሆየ)- Transfiguration Feast");
            Bealat.Add("21/3/" + Year.ToString("0000"), " ሕዳር ፅዮን ");
            Bealat.Add("7/5/" + Year.ToString("0000"), " ስላሴ ጥሪ ");

            // A date that already has a key is skipped here, and its BahreHasabDetails entry is
            // dropped.
            bahreHasabDetails.AtswamatYearly.ForEach(x =>
            {
                if (!Bealat.ContainsKey(x.Key))
                {
                    Bealat.Add(x.Key, x.Value);
                }

            });
            // Great Lent's start is looked up where BahreHasabDetails put it: in Bealat a fixed
            // holiday on the same day keeps the key.
            KeyValuePair<string, string> val = bahreHasabDetails.AtswamatYearly.FirstOrDefault(x => x.Value == "ፆመ ኣርብዓ-Great Lent");
            // Needs an entry with exactly that value whose key parses as day/month/year. If none
            // is found, val.Key is null and Split throws.
            string[] sp = val.Key.Split('/');
            int d = int.Parse(sp[0]);
            int m = int.Parse(sp[1]);
            int y = int.Parse(sp[2]);
            EtGrDate gr = EtGrDate.ToGrig(new EtGrDate(d, m, y));
            // Turns the Lent start into a Gregorian DateTime so that DayOfWeek can be read.
            DateTime date1 = new DateTime(gr.Year, gr.Month, gr.Day);
            // Searches the week before the start of Great Lent for its Sunday, which gets
            // lentSundays[0].
            date1 = date1.AddDays(-7);
            for (int n = 0; n < 7; n++)
            {
                EtGrDate datem = EtGrDate.ToEth(new EtGrDate(date1.Day, date1.Month, date1.Year));
                // Seven days in a row hold exactly one Sunday, so if that Sunday's date already
                // has an entry, lentSundays[0] is not added.
                if (date1.DayOfWeek == DayOfWeek.Sunday && !Bealat.ContainsKey($"{datem.Day}/{datem.Month}/{datem.Year}"))
                {
                    Bealat.Add($"{datem.Day}/{datem.Month}/{datem.Year}", lentSundays[0]);
                    break;
                }
                date1 = date1.AddDays(1);
            }
            // Walks Ethiopian days from the Lent start, naming each Sunday with the next
            // lentSundays entry. sundayCount rises even when a date is taken, so each name stays
            // tied to its Sunday. 55 steps cover at most 55 days, which hold at most 8 Sundays, so
            // the index stays within the array.
            int sundayCount = 1;
            // Index 0 went to the Sunday found above, so naming here starts at lentSundays[1].
            for (int i = 1; i <= 55; i++)
            {
                // Day 31 is never tested: reaching it moves to day 1 of the next month and spends
                // one of the 55 steps without checking a day.
                if (d < 31)
                {
                    gr = EtGrDate.ToGrig(new EtGrDate(d, m, y));
                    if (gr.GrigDate.DayOfWeek == DayOfWeek.Sunday)
                    {
                        if (!Bealat.ContainsKey($"{d}/{m}/{y}"))
                        {
                            Bealat.Add($"{d}/{m}/{y}", lentSundays[sundayCount]);
                        }
                        sundayCount++;
                    }
                    d++;
                }
                else
                {
                    d = 1;
                    m++;
                }

            }
        }
    }
}
