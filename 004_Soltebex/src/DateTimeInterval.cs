/*
 * Holds a start and end time plus a DayTime value, tests whether a moment falls inside the range,
 * and formats the range as text.
 */
namespace Soltebex
{
  using System;

  [Serializable]
  public class DateTimeInterval
  {
    private DateTime start;
    private DateTime end;
    private DayTime dayTime;

    public DateTimeInterval(DateTime start, DateTime end, DayTime dayTime)
    {
      this.start = start;
      this.end = end;
      this.dayTime = dayTime;
    }

    /// <summary>
    /// Both ends are inclusive: a time equal to End counts as contained.
    /// </summary>
    public bool IsContains(DateTime time)
    {
      return (this.start <= time) &&
        !(time > this.end);
    }

    public override string ToString()
    {
      // Day-first dates and the 24-hour clock on both ends.
      return this.start.ToString("dd.MM.yyyy HH:mm") +
        " - " + this.end.ToString("dd.MM.yyyy HH:mm");
    }


    public DateTime Start
    {
      get
      {
        return start;
      }
      set
      {
        start = value;
      }
    }

    public DateTime End
    {
      get
      {
        return end;
      }
      set
      {
        end = value;
      }
    }

    /// <summary>
    /// Read-only; the value is set only through the constructor.
    /// </summary>
    public DayTime DayTime
    {
      get
      {
        return dayTime;
      }
    }
  }
}
