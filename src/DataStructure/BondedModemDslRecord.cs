/*
 * Combines the first two DslRecord entries of a bonded modem into group figures for each direction
 * by adding their link and max rates, SNR margins and FEC, CRC, LOF and LOS counters. The capacity
 * methods divide the summed link rate by the summed max rate. Entries after index 1 are ignored,
 * and most methods throw if the list holds fewer than two.
 */
using System.Collections.Generic;

namespace FentaTra.DataStructure
{
	public class BondedModemDslRecord
	{	
		/// <summary>
		/// The constructor replaces this list with the caller's list, holding it by reference.
		/// </summary>
		private List<DslRecord> _dslRecords = new List<DslRecord>();
		/// <summary>
		/// Set to true here and in the constructor and never changed, so IsBondedModem always
		/// reports true.
		/// </summary>
		private bool isBondedModem = true;

		public bool IsBondedModem
		{
			get { return isBondedModem; }
		}
		
		public List<DslRecord> DslRecords
		{
			get { return _dslRecords; }
		}
		
		public BondedModemDslRecord(List<DslRecord> dslRecords)
		{
			_dslRecords = dslRecords;
			isBondedModem = true;
		}

		public ulong GroupLinkRateUp()
		{
			ulong linkRateSum = 0;
			// Only the first entry is null-checked: a null there gives 0, but a null second entry
			// still throws.
			if (_dslRecords[0] != null)
			{
				linkRateSum = _dslRecords[0].UpStreamShowtime.LinkRate + _dslRecords [1].UpStreamShowtime.LinkRate;
			}
			
			return linkRateSum;
		}

		public ulong GroupMaxRateUp()
		{
			return _dslRecords [0].UpStreamShowtime.MaxRate + _dslRecords [1].UpStreamShowtime.MaxRate;
		}

		public double GroupCapacityUp()
		{
			double percentage = 0.0;
			if (GroupMaxRateUp() > 0)
			{
				// Example: link rates 40000 and 20000 against max rates 80000 and 40000 give 60000
				// / 120000 * 100 = 50.0. A zero max sum returns 0.0 instead of dividing.
				percentage = ((double)GroupLinkRateUp() / (double)GroupMaxRateUp()) * 100;
			}
		
			return percentage;
		}

		public double GroupSnrMarginUp()
		{
			return _dslRecords [0].UpStreamShowtime.SnrMargin + _dslRecords [1].UpStreamShowtime.SnrMargin;
		}

		public ulong GroupLinkRateDown()
		{
			return _dslRecords [0].DownStreamShowtime.LinkRate + _dslRecords [1].DownStreamShowtime.LinkRate;
		}

		public ulong GroupMaxRateDown()
		{
			return _dslRecords [0].DownStreamShowtime.MaxRate + _dslRecords [1].DownStreamShowtime.MaxRate;
		}

		public double GroupCapacityDown()
		{
			double percentage = 0.0;
			if (GroupMaxRateDown() > 0)
			{
				percentage = ((double)GroupLinkRateDown() / (double)GroupMaxRateDown()) * 100;
			}

			return percentage;
		}

		public ulong GetGroupUpLineFailureFec ()
		{
			ulong upfec = 0;
			upfec = _dslRecords [0].UpLineFailure.Fec + _dslRecords [1].UpLineFailure.Fec;

			return upfec;
		}
		
		public ulong GetGroupDownLineFailureFec ()
		{
			return _dslRecords [0].DownLineFailure.Fec + _dslRecords [1].DownLineFailure.Fec;
		}
		
		public ulong GetGroupUpLineFailureCrc ()
		{
			return _dslRecords [0].UpLineFailure.Crc + _dslRecords [1].UpLineFailure.Crc;
		}
		
		public ulong GetGroupDownLineFailureCrc ()
		{
			return _dslRecords [0].DownLineFailure.Crc + _dslRecords [1].DownLineFailure.Crc;
		}

		public ulong GetGroupUpLineFailureLof ()
		{
			return _dslRecords [0].UpLineFailure.Lof + _dslRecords [1].UpLineFailure.Lof;
		}

		public ulong GetGroupDownLineFailureLof ()
		{
			return _dslRecords [0].DownLineFailure.Lof + _dslRecords [1].DownLineFailure.Lof;
		}

		public ulong GetGroupUpLineFailureLos ()
		{
			return _dslRecords [0].UpLineFailure.Los + _dslRecords [1].UpLineFailure.Los;
		}

		public ulong GetGroupDownLineFailureLos ()
		{
			ulong downLos = 0;
			// Unlike the other counter sums, any exception here, such as a missing entry, returns
			// 0.
			try{
			downLos = _dslRecords [0].DownLineFailure.Los + _dslRecords [1].DownLineFailure.Los;
			}catch(System.Exception){return 0;
			}
		
			return downLos;
		}
		
		public DslRecord.ModemType GetModemType(){
			// VDSL is returned when the first entry cannot be read. Only entry 0's type is used.
			DslRecord.ModemType type = DslRecord.ModemType.VDSL;
			try
			{
				type = _dslRecords [0].Type;
			 }catch{}

			return type;
		}
	 }
}
