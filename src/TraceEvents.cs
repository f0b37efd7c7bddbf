/*
 * Plain data holder that pairs a trace event type with a float location, with no validation.
 */
namespace FentaTra
{
	public class TraceEvents
	{
		private TraceEventType eventType;
		private float eventLocation;

		public TraceEventType EventType
		{
			get { return eventType; }
			set { eventType = value; }
		}

		public float EventLocation
		{
			get { return eventLocation; }
			set { eventLocation = value; }
		}
	}
}
