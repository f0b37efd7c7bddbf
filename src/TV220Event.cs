/*
 * Holds one trace event: its type, two unsigned 16-bit return-loss values and a float location.
 * The class has no logic beyond properties that store and return values unchanged.
 */
namespace FentaTra
{
	public class TV220Event
	{
		private TV220EventType eventType;
		private ushort returnLoss;
		private ushort eventReturnLoss;
		private float eventLocation;

		public TV220EventType EventType
		{
			get { return eventType; }
			set { eventType = value; }
		}

		public ushort ReturnLoss
		{
			get { return returnLoss; }
			set { returnLoss = value; }
		}

		public ushort EventReturnLoss
		{
			get { return eventReturnLoss; }
			set { eventReturnLoss = value; }
		}

		public float EventLocation
		{
			get { return eventLocation; }
			set { eventLocation = value; }
		}
	}
}
