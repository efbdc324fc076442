/*
 * Copies day, month and year out of an EtGrDate and prints them as day/month/year.
 */
namespace EvveTix.Controls
{
	public class ETTigDate
	{
		public int Day { get; set; }
		public int Month { get; set; }
		public int Year { get; set; }

		public ETTigDate(EtGrDate etGrDate)
		{
			this.Day = etGrDate.Day;
			this.Month = etGrDate.Month;
			this.Year = etGrDate.Year;
		}
		public override string ToString()
		{
			// No zero padding is added, so the output is 1/1/2016, not 01/01/2016.
			return Day.ToString() + "/" + Month.ToString() + "/" + Year.ToString();
          
		}
	}
}
