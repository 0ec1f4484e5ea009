/*
 * Filter posted to the ListaPorImpressoras endpoint: the required Impressoras value plus an
 * optional DataInicio to DataFim range, both bound to DATA_IMPRESSAO.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ImprimeRomaneio.Request
{
    public class GerImpressaoRomaneioRequest
    {
        [Required]
        [Column("IMPRESSORA")]
        public string Impressoras { get; set; }

        [Column("DATA_IMPRESSAO")]
        public DateTime? DataInicio { get; set; }

        [Column("DATA_IMPRESSAO")]
        public DateTime? DataFim { get; set; }
    }
}
