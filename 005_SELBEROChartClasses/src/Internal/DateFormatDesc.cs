/*
 * Describes one time-axis tick spacing: a unit, a multiple of it, that step's length in DateTime
 * ticks, and format strings for the axis bounds and tick labels. The constructor fixes all values
 * once, and GetFirstDate then uses the unit and multiple to place the first tick at or after a
 * start time.
 */
using System;

namespace SELBERO.Chart.Classes.Internal
{
	internal class DateFormatDesc
    {
    	/// <summary>
    	/// SingleInterval holds one unit in 100-nanosecond DateTime ticks: an hour is 10,000,000 ×
    	/// 3,600 = 36,000,000,000. Interval multiplies that by intervalcount, so 15 minutes gives
    	/// 9,000,000,000. A tick type outside the five listed cases throws.
    	/// </summary>
    	public DateFormatDesc(string description, enumTickType ticktype, int intervalcount, string boundformat, string tickformat)
    	{
    		this.TickType = ticktype;
    		this.Description = description;
    		this.IntervalCount = intervalcount;
    		switch(ticktype)
    		{
    			case enumTickType.Days:
    				this.SingleInterval = 10000000L * 60 * 60 * 24;
    				break;
    			case enumTickType.Hours:
    				this.SingleInterval = 10000000L * 60 * 60;
    				break;
    			case enumTickType.Minutes:
    				this.SingleInterval = 10000000L * 60;
    				break;
    			case enumTickType.Seconds:
    				this.SingleInterval = 10000000L;
    				break;
    			case enumTickType.Milliseconds:
    				this.SingleInterval = 10000L;
    				break;
    			default:
    				throw new Exception("Ticktype not supported");
    		}
    		this.Interval = this.SingleInterval * intervalcount;
    		this.BoundFormat = boundformat;
    		this.TickFormat = tickformat;
    	}
    	
    	/// <summary>
    	/// Floors startdate to the next larger unit, then adds the next multiple of IntervalCount
    	/// above the current unit value. For Hours with a count of 3, 14:20 gives (14+3)/3*3 = 15,
    	/// so 15:00, and 15:00 itself gives 18:00. Days only truncates to midnight. A result past
    	/// the unit's range rolls over through DateTime addition, and a count of zero throws on the
    	/// integer division.
    	/// </summary>
    	public DateTime GetFirstDate(DateTime startdate)
    	{
    		// The new DateTime has Kind Unspecified whatever Kind startdate had.
    		DateTime result;
    		switch(this.TickType)
    		{
    			case enumTickType.Days:
    				result = new DateTime(startdate.Year, startdate.Month, startdate.Day, 0, 0, 0);
    				break;
    			case enumTickType.Hours:
    				result = new DateTime(startdate.Year, startdate.Month, startdate.Day, 0, 0, 0);
    				result = result.AddHours((double)((startdate.Hour+ this.IntervalCount) / this.IntervalCount * this.IntervalCount));
    				break;
    			case enumTickType.Minutes:
    				result = new DateTime(startdate.Year, startdate.Month, startdate.Day, startdate.Hour, 0, 0);
    				result = result.AddMinutes((double)((startdate.Minute+ this.IntervalCount) / this.IntervalCount * this.IntervalCount));
    				break;
    			case enumTickType.Seconds:
    				result = new DateTime(startdate.Year, startdate.Month, startdate.Day, startdate.Hour, startdate.Minute, 0);
    				result = result.AddSeconds((double)((startdate.Second+ this.IntervalCount) / this.IntervalCount * this.IntervalCount));
    				break;
    			case enumTickType.Milliseconds:
    				result = new DateTime(startdate.Year, startdate.Month, startdate.Day, startdate.Hour, startdate.Minute, startdate.Second, 0);
    				result = result.AddMilliseconds((double)((startdate.Millisecond+ this.IntervalCount) / this.IntervalCount * this.IntervalCount));
    				break;
    			default:
    				throw new Exception("Ticktype not supported");
    		}
    		return result;
    	}
    	
    	public string BoundFormat
    	{
    	    get; 
    		private set;
    	}
    	public string Description
    	{
    		get; 
    		private set;
    	}
    	public int IntervalCount
    	{
    		get; 
    		private set;
    	}
    	public long Interval
    	{
    	    get;
    	    private set;
    	}
    	public long SingleInterval
    	{
    		get;
    		private set;
    	}
    	public string TickFormat
    	{
    		get;
    		private set;
    	}
    	public enumTickType TickType
    	{
    	    get; 
    		private set;
    	}
    }
}
