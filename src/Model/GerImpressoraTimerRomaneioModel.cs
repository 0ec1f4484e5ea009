/*
 * Holds a printer app's IP, last access time and optional TimerRomaneio value, each of which may
 * be absent.
 */
using System;

namespace ImprimeRomaneio.Model
{
    public class GerImpressoraTimerRomaneioModel
    {
        public string IpAplicativo { get; set; }
        public DateTime? UltimoAcesso { get; set; }
        public int? TimerRomaneio { get; set; }
    }
}
