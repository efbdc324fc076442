/*
 * Computes the dates of the fixed and movable feasts and fasts for one Ethiopian year. The
 * constructor adds 5500 to the given year to get the world year, fills the weekday offset table,
 * and then fills AtswamatYearly, which maps a date string to a feast name. SetAtswamatDates first
 * runs SetBahreHasabValues. That chain goes from Medeb to Wenber to Abektie to Metqi and yields
 * the Nenewie fast date. Each movable feast is a fixed day count after that date, and the day
 * arithmetic is done on the Gregorian side through EtGrDate conversions.
 */
using System;
using System.Collections.Generic;

namespace EvveTix.Controls
{
 public   class BahreHasabDetails
    {

        public int zemene_Bluy;
        public int zemene_haddis;
        private int  AmeteAlem;
        private int  MeteneRabiet ;
         private int  Medeb ;
         private int  Wenber ;
         private int  Abektie ;
         private int  Metqi ;
         private int  TinteQemer ;
        private string Wengelawi;
        private EtGrDate TsomeNenewie;

        /// <summary>
        /// Maps a weekday name, as produced by DayOfWeek.ToString, to the number of days added to
        /// Metqi to reach the Nenewie fast.
        /// </summary>
        public Dictionary<string ,int > Tewsake;

        private int DebreZeytTewsak;
         private int TsomArbeaTewsak;
         private int HosanaTewsak;
         private int SikqletTewsak;
         private int TinsaeeTewsak;
         private int RikbeKehanatTewsak;
         private int ErgetTewsak;
         private int PreklitosTewsak;
         private int HawariatTewsak;
         private int TsomeDehanene;

        /// <summary>
        /// Add throws if two feasts produce the same key string.
        /// </summary>
        public Dictionary<string, string> AtswamatYearly;


        public BahreHasabDetails(int zemenHaddis)
        {
           
            zemene_haddis = zemenHaddis;
            zemene_Bluy = 5500;
            // Example: 2016 gives AmeteAlem 7516, which every value in SetBahreHasabValues is
            // derived from.
            AmeteAlem = zemene_haddis + zemene_Bluy;

            // Must run before SetAtswamatDates, which looks up weekday names in Tewsake.
            YeEletuTewsake();
            AtswamatYearly = new Dictionary<string, string>();

            SetAtswamatDates();
         
         
        }

        private void YeEletuTewsake()
        {
            Tewsake = new Dictionary<string, int>();
            Tewsake.Add("Sunday", 7);
            Tewsake.Add("Monday", 6);
            Tewsake.Add("Tuesday", 5);
            Tewsake.Add("Wednesday", 4);
            Tewsake.Add("Thursday", 3);
            Tewsake.Add("Friday", 2);
            Tewsake.Add("Saturday", 8);
        }

        public string wengelawi()

        {
            // 7516 % 4 = 0 selects the first of the four names.
            int mod = AmeteAlem % 4;
            string zemene = string.Empty;
            switch (mod)
            {
                case 0:
                    zemene = "ዘመነ ዮሃንስ ";
                    break;
                case 1:
                    zemene = "ዘመነ ማቲዎስ ";
                    break;

                case 2:
                    zemene = "ዘመነ ማርቆስ ";
                    break;

                case 3:
                    zemene = "ዘመነ ሉቃስ ";
                    break;

                default:
                    break;
            }
            return zemene;
        }


        private int tinteQemer()
        {
            // Example: 7516 / 4 = 1879, so (7516 + 1879) % 7 = 1.
            MeteneRabiet = AmeteAlem / 4;
            return (AmeteAlem + MeteneRabiet) % 7;
        }

        private int medeb()
        {
            Medeb = AmeteAlem % 19;
            return Medeb;
        }

        private int wenber()
        {
            // Example: 7516 % 19 = 11 gives Wenber 10. A remainder of 0 wraps to 18.
            Medeb = AmeteAlem % 19;
            if (Medeb == 0)
            {
                Wenber = 18;
            }
            else
            {
                Wenber = Medeb - 1;
            }
            return Wenber;
        }

        private int abektie()
        {
            // Reads the Wenber field, so wenber must run first. Wenber 10 gives 110 % 30 = 20.
            Abektie = (Wenber * 11) % 30;
            return Abektie;
        }

        private int metqi()
        {
            // Reads Abektie, so abektie must run first. Wenber 10 gives 190 % 30 = 10, and with
            // Abektie 20 the pair sums to 30.
            if (Abektie == 0)
            {
                Metqi = 30;
            }
            else
            {
                Metqi = (Wenber * 19) % 30;
            }
            return Metqi;
        }

        private bool ValidMeqi_Abektie()
        {
            return Abektie + Metqi == 30;
        }



        private void SetAtswamatDates() 
        {
            SetBahreHasabValues();
            int nenewieTewsak = 0;
            int nenewieMonth = 5;
            // A Metqi above 14 is read as a day of month 1 with Nenewie in month 5. A Metqi below
            // 14 is read as a day of month 2 with Nenewie in month 6.
            if (Metqi > 14)
            {
                EtGrDate first = new EtGrDate(Metqi, 01, zemene_haddis);
                // A value of 7 is mapped to 0 so the cast gives DayOfWeek.Sunday, and the enum
                // name then keys Tewsake.
                int firstDayOfWeek = first.GetDayOfWeekEt == 7 ? 0 : first.GetDayOfWeekEt;
                nenewieTewsak = Tewsake[((DayOfWeek)firstDayOfWeek).ToString()];

                nenewieMonth = 5;

            } else if (Metqi < 14) {

                EtGrDate first = new EtGrDate(Metqi, 02, zemene_haddis);
                int firstDayOfWeek =  first.GetDayOfWeekEt == 7 ? 0 :first.GetDayOfWeekEt;
                nenewieTewsak = Tewsake[((DayOfWeek)firstDayOfWeek).ToString()];

                Console.WriteLine("October and Nenewie is on ለካቲት");
                nenewieMonth = 6;
            }

            int nenewieDay = nenewieTewsak + Metqi ;
            // Example: Metqi 10 on a Saturday gives day 18 of month 6. Metqi 25 plus 7 gives 32,
            // which wraps to day 2 of month 6.
            if(nenewieDay > 30 ) {

                nenewieDay = nenewieDay % 30;
                nenewieMonth++;
            }

          

            TsomArbeaTewsak = 14;
            DebreZeytTewsak = 11;
            HosanaTewsak = 2;
            SikqletTewsak = 7;
            TinsaeeTewsak = 9;
            RikbeKehanatTewsak = 3;
            ErgetTewsak= 18;
            PreklitosTewsak = 28;
            HawariatTewsak = 29;
            TsomeDehanene =  1;

            // Day offsets from Nenewie, paired by index with TsomeNames, so both lists must keep
            // the same length and order.
            List<int> DaysOfTsomenenäe = new List<int>() { 14, 41, 62, 67, 69, 93, 108, 118, 119, 121};
            List<string> TsomeNames = new List <string>() { "ፆመ ኣርብዓ-Great Lent",
            "ደብረ ዘይቲ-Mount of Olives", "ሆሳእና-Palm Sunday", "ዓርቢ ስቕለት-Crucifixion",
             "ፋሲካ/ትንሳኤ-Easter", "ርክበ ካህናት-", "እርገት-Asension", "ጵራቅሊጦስ-Pentecost",
             "ፆመ ሃዋርያት- The Apostles' Fast ", "ፆመ ደሃነ-The Fast of Redemption" };


            EtGrDate NewYear_OfTheCurrentZemenHaddis = new EtGrDate(1, 1, zemene_haddis);
            AtswamatYearly.Add($"{NewYear_OfTheCurrentZemenHaddis.Day}/{NewYear_OfTheCurrentZemenHaddis.Month}/{NewYear_OfTheCurrentZemenHaddis.Year}", "ሓዱሽ ዓምት- New Year ");

            EtGrDate MeskelEnkereHuway = new EtGrDate(17, 1, zemene_haddis);
            AtswamatYearly.Add($"{MeskelEnkereHuway.Day}/{MeskelEnkereHuway.Month}/{MeskelEnkereHuway.Year}", "መስቀል -   True Cross");

            //Gregorian you just change the year , but remember day and month is of new Christmas
            EtGrDate ChristSBDay = new EtGrDate(7, 1, zemene_haddis + 8);
            // ChristSBDay is read as a Gregorian 7 January in year zemene_haddis + 8 and only then
            // converted. For 2016 that is 7 January 2024, and 44 days earlier gives 24 November
            // 2023 as the fast start.
            DateTime ChristSBDayGrig = new DateTime(ChristSBDay.Year, ChristSBDay.Month, ChristSBDay.Day);
            DateTime NabiatFastStart = ChristSBDayGrig.AddDays(-44);
            EtGrDate christSBDayEt = EtGrDate.ToEth(ChristSBDay);
            EtGrDate NabiatFastEt = EtGrDate.ToEth(new EtGrDate(NabiatFastStart.Day, NabiatFastStart.Month, NabiatFastStart.Year));


            AtswamatYearly.Add($"{NabiatFastEt.Day}/{NabiatFastEt.Month}/{NabiatFastEt.Year}", "ፆመ ነቢያት(ናይ ገና ፆም) -");
            AtswamatYearly.Add($"{christSBDayEt.Day}/{christSBDayEt.Month}/{christSBDayEt.Year}", "ልደት - Christmas");

            // Epiphany is a fixed Ethiopian date. Its key pads the year to four digits, unlike the
            // keys built from EtGrDate fields.
            AtswamatYearly.Add($"11/5/{zemene_haddis.ToString("0000")}", "ጥምቀት   -  Epiphany");

            TsomeNenewie = new EtGrDate(nenewieDay, nenewieMonth, zemene_haddis);
            AtswamatYearly.Add(new ETTigDate(TsomeNenewie).ToString () , "ፆመ ነነዌ-Fast of Nineveh");

            // Each entry is Nenewie plus its offset, so for example Easter falls 69 days after
            // Nenewie.
            for (int i = 0; i < DaysOfTsomenenäe.Count; i++)
            {
                AtswamatYearly.Add(new ETTigDate(getTsom (TsomeNenewie , DaysOfTsomenenäe[i])).ToString () ,  TsomeNames[i]);
            }

        }

        private  EtGrDate getTsom(EtGrDate tsomeNenewie , int daysFromNenewie) {

            // The day addition runs on DateTime, so month and year rollover are handled there. The
            // result is then converted back to Ethiopian.
            EtGrDate tsomGrd = EtGrDate.ToGrig(tsomeNenewie);
            DateTime IninewieDate = new DateTime(tsomGrd.Year , tsomGrd.Month, tsomGrd.Day);
            DateTime afterDays = IninewieDate.AddDays(daysFromNenewie );
            return EtGrDate.ToEth(new EtGrDate(afterDays.Day, afterDays.Month, afterDays.Year));

        }


        private void SetBahreHasabValues()
        {
            // These calls cannot be reordered, because abektie reads the Wenber field and metqi
            // reads the Abektie field set by the step before.
            Wengelawi = wengelawi();
            TinteQemer = tinteQemer();
            Medeb = medeb();
            Wenber = wenber();
            Abektie = abektie();
            Metqi = metqi();
            ValidMeqi_Abektie();
        }






    }


}
