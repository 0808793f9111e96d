// Stand-in for the DPUruNet fingerprint reader library (a device, not rebuilt): no reader is
// attached on these machines, so GetReaders finds none. The template classes keep what they are
// given: an Fmd holds its bytes and writes and reads them as XML, and a comparison scores two
// templates 0 (same finger) when their bytes are equal.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;

namespace DPUruNet
{
    public static class Constants
    {
        /// <summary>The score that stands for a probability of one that two prints are of different fingers.</summary>
        public const int PROBABILITY_ONE = int.MaxValue;
        public enum ResultCode { DP_SUCCESS = 0, DP_DEVICE_FAILURE = 0x05BA0001, DP_INVALID_PARAMETER = 0x05BA0014, DP_NO_DATA = 0x05BA000B, DP_TOO_SMALL_AREA = 0x05BA0179, DP_ENROLLMENT_INVALID_SET = 0x05BA014D }
        public enum ReaderStatuses { DP_STATUS_READY = 0, DP_STATUS_BUSY = 1, DP_STATUS_NEED_CALIBRATION = 2, DP_STATUS_FAILURE = 3 }
        public enum CapturePriority { DP_PRIORITY_COOPERATIVE = 2, DP_PRIORITY_EXCLUSIVE = 4 }
        public enum CaptureProcessing { DP_IMG_PROC_DEFAULT = 0, DP_IMG_PROC_PIV = 1 }
        public enum CaptureQuality { DP_QUALITY_GOOD = 0, DP_QUALITY_TIMED_OUT = 1, DP_QUALITY_CANCELED = 2, DP_QUALITY_NO_FINGER = 4 }

        public static class Formats
        {
            public enum Fid { ANSI = 0x001B0401, ISO = 0x01010007 }
            public enum Fmd { ANSI = 0x001B0001, ISO = 0x01010001 }
        }
    }

    public class DataResult<T>
    {
        public Constants.ResultCode ResultCode { get; set; }
        public T Data { get; set; }
    }

    public class CompareResult
    {
        public Constants.ResultCode ResultCode { get; set; }
        /// <summary>Dissimilarity score: 0 is the same finger, int.MaxValue no match.</summary>
        public int Score { get; set; }
    }

    public class CaptureResult
    {
        public Constants.ResultCode ResultCode { get; set; }
        public Constants.CaptureQuality Quality { get; set; }
        public Fid Data { get; set; }
    }

    /// <summary>A fingerprint image, one view per finger read.</summary>
    public class Fid
    {
        public class Fiv
        {
            public byte[] RawImage { get; set; }
            public int Width { get; set; }
            public int Height { get; set; }
        }

        public List<Fiv> Views { get; } = new List<Fiv>();
    }

    /// <summary>A fingerprint template.</summary>
    public class Fmd
    {
        public Fmd(byte[] bytes, Constants.Formats.Fmd format)
        {
            Bytes = bytes ?? new byte[0];
            Format = format;
        }

        public byte[] Bytes { get; }
        public Constants.Formats.Fmd Format { get; }

        public static string SerializeXml(Fmd fmd)
        {
            return new XElement("Fmd", new XAttribute("Format", (int)fmd.Format), Convert.ToBase64String(fmd.Bytes)).ToString();
        }

        public static Fmd DeserializeXml(string xml)
        {
            var e = XElement.Parse(xml);
            return new Fmd(Convert.FromBase64String(e.Value), (Constants.Formats.Fmd)(int)e.Attribute("Format"));
        }
    }

    public static class FeatureExtraction
    {
        /// <summary>The template of an image: its first view's pixels.</summary>
        public static DataResult<Fmd> CreateFmdFromFid(Fid fid, Constants.Formats.Fmd format)
        {
            var view = fid?.Views.FirstOrDefault();
            if (view?.RawImage == null || view.RawImage.Length == 0)
                return new DataResult<Fmd> { ResultCode = Constants.ResultCode.DP_NO_DATA };
            return new DataResult<Fmd> { ResultCode = Constants.ResultCode.DP_SUCCESS, Data = new Fmd(view.RawImage, format) };
        }
    }

    public static class Enrollment
    {
        /// <summary>One template from the reads taken; the reads must all be of the same finger.</summary>
        public static DataResult<Fmd> CreateEnrollmentFmd(Constants.Formats.Fmd format, IEnumerable<Fmd> fmds)
        {
            var list = fmds?.ToList() ?? new List<Fmd>();
            if (list.Count == 0 || list.Any(f => !f.Bytes.SequenceEqual(list[0].Bytes)))
                return new DataResult<Fmd> { ResultCode = Constants.ResultCode.DP_ENROLLMENT_INVALID_SET };
            return new DataResult<Fmd> { ResultCode = Constants.ResultCode.DP_SUCCESS, Data = new Fmd(list[0].Bytes, format) };
        }
    }

    public static class Comparison
    {
        public static CompareResult Compare(Fmd first, int firstView, Fmd second, int secondView)
        {
            if (first == null || second == null)
                return new CompareResult { ResultCode = Constants.ResultCode.DP_INVALID_PARAMETER, Score = int.MaxValue };
            return new CompareResult { ResultCode = Constants.ResultCode.DP_SUCCESS, Score = first.Bytes.SequenceEqual(second.Bytes) ? 0 : int.MaxValue };
        }
    }

    /// <summary>The readers attached to this machine: none.</summary>
    public class ReaderCollection : ReadOnlyCollection<Reader>
    {
        private ReaderCollection() : base(new List<Reader>()) { }

        public static ReaderCollection GetReaders() => new ReaderCollection();
    }

    public class Reader : IDisposable
    {
        public delegate void CaptureCallback(CaptureResult result);

        public class ReaderStatus
        {
            public Constants.ReaderStatuses Status { get; set; } = Constants.ReaderStatuses.DP_STATUS_FAILURE;
        }

        public class ReaderCapabilities
        {
            public int[] Resolutions { get; set; } = { 500 };
        }

        public event CaptureCallback On_Captured;

        public ReaderStatus Status { get; } = new ReaderStatus();
        public ReaderCapabilities Capabilities { get; } = new ReaderCapabilities();

        /// <summary>A reader object with no device behind it fails every call.</summary>
        public Constants.ResultCode GetStatus() => Constants.ResultCode.DP_DEVICE_FAILURE;
        public Constants.ResultCode Open(Constants.CapturePriority priority) => Constants.ResultCode.DP_DEVICE_FAILURE;
        public Constants.ResultCode Calibrate() => Constants.ResultCode.DP_DEVICE_FAILURE;
        public Constants.ResultCode CaptureAsync(Constants.Formats.Fid format, Constants.CaptureProcessing processing, int resolution) => Constants.ResultCode.DP_DEVICE_FAILURE;
        public void CancelCapture() { }
        public void Dispose() { On_Captured = null; }
    }
}
