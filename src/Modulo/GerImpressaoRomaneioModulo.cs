/*
 * Exposes the printed-romaneio endpoints (list by printer, update, delete) through one
 * AcessaApiModulo created from the connection settings. It also converts direction codes to their
 * labels and back. Most methods test the token held since construction or the last refresh before
 * calling, and each method's dadosConexao argument only supplies ApiUrl.
 */
using ImprimeRomaneio.Model;
using ImprimeRomaneio.Request;
using MelveLin.DTO.Models.Geral;
using RestSharp;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ImprimeRomaneio.Modulo
{
    public class GerImpressaoRomaneioModulo
    {
        private readonly AcessaApiModulo AcessaApi;

        public GerImpressaoRomaneioModulo(ConfiguraAcessoModel dadosConexao)
        {
            AcessaApi = new AcessaApiModulo(dadosConexao);
        }

        /// <summary>
        /// Calls Post without testing Token first; Post refreshes the token itself, or gives up and
        /// returns null.
        /// </summary>
        public List<GerImpressaoRomaneioModel> ObterRomaneiosImpressosPorImpressoras(ConfiguraAcessoModel dadosConexao, GerImpressaoRomaneioRequest dados)
        {
            return AcessaApi.Post<List<GerImpressaoRomaneioModel>, GerImpressaoRomaneioRequest>(dadosConexao.ApiUrl + "GerImpressaoRomaneio/ListaPorImpressoras", dados);
        }

        public string AtualizaRomaneiosImpressos(ConfiguraAcessoModel dadosConexao, GerImpressaoRomaneioModel dadosRomaneio)
        {
            if (AcessaApi.Token != null)
            {
                return AcessaApi.Put<string, GerImpressaoRomaneioModel>(dadosConexao.ApiUrl + "GerImpressaoRomaneio/AlteraRegistro", dadosRomaneio);
            }

            // Returned only when no token is held; a failed PUT returns null instead.
            return "Erro ao atualizar a GER_IMPRESSAO_ROMANEIO!";
        }

        public void DeleteRomaneioImpresso(ConfiguraAcessoModel dadosConexao, int id)
        {
            if (AcessaApi.Token != null)
            {
                // The response is discarded, so a failed delete shows up only as the MessageBox
                // from Delete.
                AcessaApi.Delete<string>(dadosConexao.ApiUrl + $"GerImpressaoRomaneio/ExcluiRegistroGerImpressaoRomaneio/{id}");
            }
        }

        /// <summary>
        /// Returns an empty list when there is no token, but a failed POST still returns null.
        /// </summary>
        public List<GerImpressaoRomaneioModel> ObterListaRomaneiosPorMinuto(ConfiguraAcessoModel dadosConexao, GerImpressaoRomaneioRequest filtro)
        {
            if (AcessaApi.Token != null)
            {
                return ObterRomaneiosImpressosPorImpressoras(dadosConexao, filtro);
            }

            return new List<GerImpressaoRomaneioModel>();
        }

        /// <summary>
        /// Inverse of ObterValorDirecao; unknown codes, including null, map to an empty string.
        /// </summary>
        public string ObterDescricaoDirecao(string valor)
        {
            switch (valor)
            {
                case "D":
                    return "Devolução";
                case "V":
                    return "Venda";
                default:
                    return "";
            }
        }

        public string ObterValorDirecao(string valor)
        {
            switch (valor)
            {
                case "Devolução":
                    return "D";
                case "Venda":
                    return "V";
                default:
                    return "";
            }
        }
    }
}
