/*
 * Pairs an event source name with the ordered steps a navigation history must follow to count as
 * coming from that source.
 */
using System.Linq;

namespace FenvaRex.Mobile.Core.Services.LocalyticsServices.Routes
{
  public class RouteInfo
  {
    private readonly string source;
    private readonly Step[] route;

    public RouteInfo(string source, params Step[] route)
    {
      this.source = source;
      this.route = route;
    }

    public string Source => source;
    public Step[] Route => route;

    public override string ToString()
    {
      // The source is written directly before the first step's name, with no separator between
      // them.
      return source + route.Select(step => step.Source).Join(" -> ");
    }
  }
}
