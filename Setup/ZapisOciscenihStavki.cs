using System;

namespace Setup
{
    /// <summary>
    /// One entry of the cleaned-items record.
    /// </summary>
    public class ZapisOciscenihStavki
    {
        public Mutual.TipOcisceneStavke Tip { get; set; }
        public string Punjenje { get; set; }
        public string ValueName { get; set; }
        public string Data { get; set; }
        public DateTime Datum { get; set; }
    }
}
