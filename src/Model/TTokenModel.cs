/*
 * Token response for Newtonsoft.Json, which binds the JSON keys access_token, token_type and
 * expires_in to these Portuguese-named properties.
 */
using Newtonsoft.Json;

namespace ImprimeRomaneio.Model
{
    public class TTokenModel
    {
        [JsonProperty(PropertyName = "access_token")]
        public string TokenAcesso { get; set; }
        [JsonProperty(PropertyName = "token_type")]
        public string TipoDeToken { get; set; }
        [JsonProperty(PropertyName = "expires_in")]
        public int ExpiraEm { get; set; }
    }
}
