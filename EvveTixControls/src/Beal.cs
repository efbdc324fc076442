/*
 * Beal works out two things for one Ethiopian date: the commemorations of that day, and the
 * evangelist who names the year. The constructor stores the date, sets Zemenu to a fixed prefix
 * and runs getHaymanotBeal. getHaymanotBeal finds the year's evangelist, keeps it in haymanotBeal
 * and appends it to Zemenu. getBeal picks one of two day lookups by month, and both write into the
 * public beal property. A day without an entry therefore returns whatever beal already held, which
 * on a new object is null.
 */
using System;

namespace EvveTix.Controls
{
   /// <summary>
   /// Commemorations for one day of the calendar, plus the evangelist name for the year.
   /// </summary>
   public class Beal
    {
        /// <summary>
        /// This is set during construction, because getHaymanotBeal always meets one of its
        /// branches: ms is always 0 to 3.
        /// </summary>
        private string haymanotBeal;
        public int CurrentYear { get; set; }
        public int Month { get; set; }
        public int Day { get; set; }
        /// <summary>
        /// getBeal and its two helpers share this as their result. A value set from outside
        /// survives any call for a day that has no entry.
        /// </summary>
        public string beal { get; set; }
        public string HaymanotBeal { get { return haymanotBeal; } }
        public string Zemenu { get; set; }

        /// <summary>
        /// Month and day are not checked here. Out-of-range values only show up later, when getBeal
        /// returns beal unchanged.
        /// </summary>
        public Beal(int year, int month, int day )
        {
            CurrentYear = year;
            Month = month;
            Day = day;
            Zemenu = "ሓዱሽ ዓመት";
            // Appends the evangelist name to Zemenu, so calling getHaymanotBeal again appends it a
            // second time.
            getHaymanotBeal();



        }

        public string getBeal()
        {
            // Months 1 to 12 share the same monthly commemorations by day; month 13 is the short
            // Pagume month.
            switch (Month)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                case 10:
                case 11:
                case 12:
                    beal = getlocalBeal();
                    break;
                case 13:
                    beal = getPagumenBeal();
                    break;
                // Months outside 1 to 13, including 0 and negative values, leave beal as it was.
                default: break;
            }

            return beal;

        }

        private string getlocalBeal()
        {
            // Days outside 1..30 leave beal unchanged, which can be null.
            switch (Day)
            {
                case 1:
                    beal = " ልድታ፣ራጉኤል፣ኤልያስ  ";
                    break;
                case 2:
                    beal = " ታዴዎስ ሃዋርያት፣ኢዮብ ጻድቅ";
                    break;
                case 3:
                    beal = " ብዓታ ማርያም፣ዜና ማርቆስ፣ነአኩቶ ለአብ";
                    break;
                case 4:
                    beal = " ዮሃንስ ወልደ ነጎድጓድ";
                    break;
                case 5:
                    beal = " ኣቡነ ገብረ መንፈስ ቅዱስ ፣ ጴጥሮስ ወጳውሎስ";
                    break;
                case 6:
                    beal = "ኢየሱስ፣ቁስቋም፣ ኣርሴማ ቅድሰት ";
                    break;
                case 7:
                    beal = " ስላሴ፣ፊሊሞን፣አበላንዮስ";
                    break;
                case 8:
                    beal = "ማቴዎስ፣ዮልያኖስ፣ ኣባ ኪሮስ";
                    break;
                case 9:
                    beal = " ቶማስ ሃዋርያ፣ኣንድርያስ ሃዋርያ፣ኣውሳብዮስ፣ኣርባ ሰማዐዕት";
                    break;
                case 10:
                    beal = " በዓለ መስቀሉ ለእግዚኢነ";
                    break;
                case 11:
                    beal = " ሃና ወኢያቄም፣ቅዱስ ፋሲለደስ ሰማዕት";
                    break;
                case 12:
                    beal = " ቅድሰ ሚካኤል፣ክርስቶስ ሰምራ";
                    break;
                case 13:
                    beal = " እግዚኣብሄር ኣብ፣ቅዱስ ሩፋኤል ሊቀ መላእክት";
                    break;
                case 14:
                    beal = " ኣቡነ ኣረጋዊ፣ኣቡነ ገብረ ክርስቶስ፣ ድምጥያኖስ ሰማዐዕት";
                    break;
                case 15:
                    beal = " ቂርቆስና ኢየሉጣ፣ስልፋኮስ";
                    break;
                case 16:
                    beal = " ኪዳነ ምህረት፣ሚካኤል ጳጳስ";
                    break;
                case 17:
                    beal = " ቅዱስ እስጢፋኖስ፣ሉቃስ ዘዓምደ ብርሃን";
                    break;
                case 18:
                    beal = " ፊሊጶስ ሃዋርያ፣ኤሰድሮስ ሰማዐዕት፣ኤዎስጣጤዎስ ሰማዐዕት";
                    break;
                case 19:
                    beal = " ቅድሰ ገብርኤል ፣ ኣቡነ ኣብየዝጊ፣ኣርቃዲዎስ";
                    break;
                case 20:
                    beal = " ፅንሰታ ለማርያም፣ነቢዪ ኤልሳ፣ሓጌ ነቢዪ፣ኣባ ሰላማ፣ መተርጉም";
                    break;
                case 21:
                    beal = " በኣለ እግዚእትነ ማርያም";
                    break;
                case 22:
                    beal = " ቅዱስ ኡራኤል፣ዕያቆብ መስራቃዊ፣ደቅሰዮስ";
                    break;
                case 23:
                    beal = " ቅድሰ ጀወርግስ፣ለጊኖስ ሰማዕት";
                    break;
                case 24:
                    beal = " ኣቡነ ተኽለ ሃይማኖት";
                    break;
                case 25:
                    beal = " መርቆሬዎስ፣ኣኒፍኖስ";
                    break;
                case 26:
                    beal = " ሆሴእ ነቢዪ፣ሳዶቅ ሰማዕት";
                    break;
                case 27:
                    beal = " መድሃኒኣለም፣ህዝቅያስ ነቢይ፣ ኣባ ዮሃንስ";
                    break;
                case 28:
                    beal = " ኣማኑኤል፣ቆስጠንጢኖስ፣ኣብርሃም";
                    break;
                case 29:
                    beal = "በኣለ እግዚኣብሄር፣ሳሙኤል ዘወገግ";
                    break;
                case 30:
                    beal = "ማርቆስ ወንጌላዊ";
                    break;
                default:
                    break;
            }


            return beal;
        }


        private string getPagumenBeal()
        {
            // Only day 3 of Pagume has an entry; other days return whatever beal held before.
            if (Day == 3) { beal = "ሩፋኤል"; }
           

            return beal;
        }

        public string getHaymanotBeal()
        {

            // Same year-of-the-world offset of 5500 as BahreHasabDetails.
            int zemenu = CurrentYear + 5500;
            // Integer division truncates toward zero, so 4 * arbat never exceeds zemenu when
            // zemenu is positive. That is why ms is zero or negative before getAbs.
            int arbat = zemenu / 4;
           
            // The result is minus the year modulo 4, so its absolute value is 0..3; for example
            // 7517 gives 4 * 1879 - 7517 = -1, so ms is 1, Matthew.
            int ms = 4 *  arbat  - zemenu ;
            // Example: 2018 gives 7518, and 4 * 1879 - 7518 = -2, so ms is 2 (Mark). 2019 gives
            // -3, so ms is 3 (Luke).
            ms = getAbs(ms);

            if (ms == 1) { haymanotBeal = " ዘመነ ማቴዎስ"; Zemenu += haymanotBeal; }
            if (ms == 2) { haymanotBeal = " ዘመነ ማርቆስ"; Zemenu += haymanotBeal; }
            if (ms == 3) { haymanotBeal = " ዘመነ ሉቃስ"; Zemenu += haymanotBeal; }
            // ms is 0 when the offset year is divisible by 4. For example, 2016 gives 7516 = 4 *
            // 1879, so the year is John's.
            if (ms == 4 || ms == 0) { haymanotBeal = " ዘመነ ዮሐንስ"; Zemenu += haymanotBeal; }

            // Returns the evangelist name just appended to Zemenu.
            return HaymanotBeal;
        }

        /// <summary>
        /// Despite the parameter's name, this takes any int and returns its absolute value.
        /// </summary>
        private int getAbs(int zemenu)
        {
           return  Math.Abs(zemenu);
        }
    }

}
