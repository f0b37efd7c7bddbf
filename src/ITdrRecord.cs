/*
 * Describes a TDR trace record as its consumers read it: header values, the trace sample arrays,
 * the event lists, and helpers for CSV text, test-type text and writing to a file.
 */
using System;

namespace FentaTra
{
    /// <summary>
    /// The TDR trace as the trace view, the printer and the main window read it.
    /// </summary>
    public interface ITdrRecord
    {
        string CableDia { get; }
        string CableName { get; }
        string SerialNumber { get; }
        string TestId { get; }
        float CableLoss { get; }
        float IPower { get; }
        float LocationIDX { get; }
        /// <summary>
        /// VelocityOfPropagation, X_MinValue and X_MaxValue are the only members with setters;
        /// everything else is read-only through this interface.
        /// </summary>
        float VelocityOfPropagation { get; set; }
        float X_MinValue { get; set; }
        float X_MaxValue { get; set; }
        ushort EventdBLimit { get; }
        ushort GainLevel { get; }
        ushort Num4KTraces { get; }
        ushort NumSupTraces { get; }
        ushort NumTV220Events { get; }
        ushort NumTraceEvents { get; }
        ushort NumTraces { get; }
        ushort PulseWidth { get; }
        ushort Version { get; }
        LengthUnit DataUnit { get; }
        TdrTestType TestType { get; }
        DateTime TestDate { get; }
        short[] DataPoints { get; }
        short[] DataPointsSup1 { get; }
        short[] DataPointsSup2 { get; }
        TraceEvents[] DataEvents { get; }
        TV220Event[] TdrTV220Events { get; }
        short[] GetData4KPoints(int index);
        string CsvString();
        string TdrTestTypeText();
        void WriteTdrRecordToFile(string fileName);
    }
}
