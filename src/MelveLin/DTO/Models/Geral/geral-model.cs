/*
 * Data-annotated record classes that map properties to upper-case database columns via the Column
 * attribute. The base class carries only Id; the full model adds the record fields; the update
 * model copies a full record while keeping the Id of the record being replaced in OriginalId; the
 * structure class pairs new data with an identifier.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MelveLin.DTO.Models.Geral {
    /// <summary>
    /// Holds only Id, enough to identify a record, as IdentificadorRegistro does.
    /// </summary>
    public class GerImpressaoRomaneioBaseModel {
    
        [Required]
        [Column("ID")]
        public int Id { get; set; }

    }

    public class GerImpressaoRomaneioModel : GerImpressaoRomaneioBaseModel{

        [Required]        [Column("EMPRESA")]        public int Empresa { get; set; }

        [Required]        [Column("REVENDA")]        public int Revenda { get; set; }

        [Required]        [Column("IMPRESSORA")]        public int Impressora { get; set; }

        [Required]        [Column("CONTATO")]        public Int64 Contato { get; set; }

        [Required]        [Column("ROMANEIO")]        public Int64 Romaneio { get; set; }

        [Required]        [Column("TIPO_ROMANEIO")]        public string TipoRomaneio { get; set; }

        [Required]        [Column("DATA_SOLICITACAO")]        public DateTime DataSolicitacao { get; set; }

        /// <summary>
        /// Nullable and without Required, so this field and the two below may be absent.
        /// </summary>
        [Column("USUARIO_SOLICITACAO")]        public int? UsuarioSolicitacao { get; set; }

        [Column("DATA_IMPRESSAO")]        public DateTime? DataImpressao { get; set; }
        
        [Column("USUARIO_IMPRESSAO")]        public int? UsuarioImpressao { get; set; }

    }

    public class GerImpressaoRomaneioUpdateModel : GerImpressaoRomaneioModel

    {

        /// <summary>
        /// Copies every field of registroBase, Id included, and keeps registroOriginal.Id apart, so
        /// the new Id may differ from the one naming the record to change. A null argument throws
        /// NullReferenceException.
        /// </summary>
        public GerImpressaoRomaneioUpdateModel(GerImpressaoRomaneioModel registroBase, GerImpressaoRomaneioBaseModel registroOriginal)

        {

            this.OriginalId = registroOriginal.Id;
            this.Id = registroBase.Id;
            this.Empresa = registroBase.Empresa;
            this.Revenda = registroBase.Revenda;
            this.Impressora = registroBase.Impressora;
            this.Contato = registroBase.Contato;
            this.Romaneio = registroBase.Romaneio;
            this.TipoRomaneio = registroBase.TipoRomaneio;
            this.DataSolicitacao = registroBase.DataSolicitacao;
            this.UsuarioSolicitacao = registroBase.UsuarioSolicitacao;
            this.DataImpressao = registroBase.DataImpressao;
            this.UsuarioImpressao = registroBase.UsuarioImpressao;
        }

        public int OriginalId { get; set; }

    }


    /// <summary>
    /// NovosDadosRegistro carries the values to write; IdentificadorRegistro identifies the
    /// existing record by Id.
    /// </summary>
    public class GerImpressaoRomaneioEstruturaUpdateModel {

        public GerImpressaoRomaneioModel NovosDadosRegistro { get; set; }
        public GerImpressaoRomaneioBaseModel IdentificadorRegistro { get; set; }
    }

}
