using System;

namespace GalraLia
{
    /// <summary>
    /// Sample and detector attributes written into the saved chromatogram. Texts start empty, as
    /// the file's own fields do: a null text can't be written.
    /// </summary>
    public class CDFInfoItem
    {
        public string DatasetCompleteness { get; set; } = "";
        public string DatasetOrigin { get; set; } = "";
        public string DatasetOwner { get; set; } = "";
        public string OperatorName { get; set; } = "";
        public string DetectionMethodName { get; set; } = "";
        public string DetectorName { get; set; } = "";
        public string DetectorUnit { get; set; } = "";
        public string SampleIdComments { get; set; } = "";
        public string InjectionDateTimeStamp { get; set; } = "";
        public string DetectionMethodComments { get; set; } = "";
        public float SampleInjectionVolume { get; set; }
        public bool UseScaleF { get; set; }
        public float? SfScaleF { get; set; }
        public float? ConstantVolume { get; set; }
        public float? SampleAmount { get; set; }
    }
}
