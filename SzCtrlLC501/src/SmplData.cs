/*
 * Holds one decoded detector sample: its value and whether the frame carried the trigger flag.
 */
namespace SzCtrlLC501
{
    public class SmplData
    {
        public SmplData(bool trigger, float data)
        {
            Trigger = trigger;
            Data = data;
        }

        public bool Trigger { get; set; }
        public float Data { get; set; }
    }
}
