/*
 * Pairs a numeric start and end with settable properties; nothing checks that start does not
 * exceed end.
 */
namespace Soltebex
{
  public class Interval
  {
    private double start;
    private double end;

    public Interval(double start, double end)
    {
      this.start = start;
      this.end = end;
    }

    public double Start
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

    public double End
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
  }
}
