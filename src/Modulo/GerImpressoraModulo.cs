/*
 * Reads and updates printer configuration through the ImpressaoRomaneio endpoints, using one
 * AcessaApiModulo built at construction. It also converts printer type codes to names and back.
 * Each call is skipped when that instance holds no token, returning an empty list or a fixed
 * message. Failures during a call return null from the shared request methods.
 */
using ImprimeRomaneio.Model;
using System.Collections.Generic;

namespace ImprimeRomaneio.Modulo
{
    public class GerImpressoraModulo
    {
        private readonly AcessaApiModulo AcessaApi;
        public GerImpressoraModulo(ConfiguraAcessoModel dadosConexao)
        {
            AcessaApi = new AcessaApiModulo(dadosConexao);
        }

        public List<GerImpressoraConfigAppRomaneioModel> ObterImpressoras(ConfiguraAcessoModel dadosConexao, string ipOrigem = null)
        {
            // A null or empty ipOrigem leaves out the query string entirely.
            var filtroIp = !string.IsNullOrEmpty(ipOrigem) ? "?ipOrigem=" + ipOrigem : "";
            if (AcessaApi.Token != null)
            {
                // Get fetches a new token for this request even though one is already held.
                return AcessaApi.Get<List<GerImpressoraConfigAppRomaneioModel>>(dadosConexao.ApiUrl + "ImpressaoRomaneio/ObterImpressoras" + filtroIp);
            }
            return new List<GerImpressoraConfigAppRomaneioModel>();
        }

        public string GravaImpressorasPorIP(ConfiguraAcessoModel dadosConexao, GerImpressoraConfigAppRomaneioModel model, int? ipOrigem = null)
        {
            if (AcessaApi.Token != null)
            {
                // On failure Put returns null, not the message below.
                return AcessaApi.Put<string, GerImpressoraConfigAppRomaneioModel>(dadosConexao.ApiUrl + "ImpressaoRomaneio/AtualizaIpAplicativo", model);
            }

            return "Não foi possível obter o token para realizar o processo.";
        }

        public string GravaTimerRomaneio(ConfiguraAcessoModel dadosConexao, GerImpressoraTimerRomaneioModel model)
        {
            if (AcessaApi.Token != null)
            {
                return AcessaApi.Put<string, GerImpressoraTimerRomaneioModel>(dadosConexao.ApiUrl + "ImpressaoRomaneio/AtualizaTimerRomaneio", model);
            }

            return "Não foi possível obter o token para realizar o processo.";
        }

        public string GravaUltimoAcessoImpressora(ConfiguraAcessoModel dadosConexao, GerImpressoraConfiggAppBaseModel model)
        {
            if (AcessaApi.Token != null)
            {
                // Sends the keep-alive update through the same token-guarded PUT as the other
                // Grava methods.
                return AcessaApi.Put<string, GerImpressoraConfiggAppBaseModel>(dadosConexao.ApiUrl + "ImpressaoRomaneio/AtualizaDataKeepAlive", model);
            }

            return "Não foi possível obter o token para realizar o processo.";
        }

        /// <summary>
        /// Maps the one-letter printer type codes; any other value, including null, gives an empty
        /// string. ObterValorTipoImpressora applies the reverse mapping.
        /// </summary>
        public string ObterDescricaoTipoImpressora(string valor)
        {
            switch (valor)
            {
                case "B":
                    return "Bematech";
                case "N":
                    return "Normal";
                case "Z":
                    return "Zebra";
                case "H":
                    return "Zebra GC420t";
                default:
                    return "";
            }
        }

        public string ObterValorTipoImpressora(string valor)
        {
            switch (valor)
            {
                case "Bematech":
                    return "B";
                case "Normal":
                    return "N";
                case "Zebra":
                    return "Z";
                case "Zebra GC420t":
                    return "H";
                default:
                    return "";
            }
        }
    }
}
