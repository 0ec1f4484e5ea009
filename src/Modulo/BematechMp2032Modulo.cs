/*
 * Prints text and CODE128 barcodes on a Bematech printer through the native mp2032.dll, one input
 * line at a time. ImprimeEtiqueta closes and reopens the configured port. It sends lines starting
 * with "***" as a barcode followed by a paper cut, sends other lines as formatted text, and closes
 * the port at the end. Errors are collected into the returned message rather than thrown, and the
 * caller chooses whether the first error stops the job.
 */
using ImprimeRomaneio.Model;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace ImprimeRomaneio.Modulo
{
    public class BematechMp2032Modulo
    {
        /// <summary>
        /// The entry points below are resolved from this DLL at their first call, so it must be on
        /// the DLL search path when printing starts.
        /// </summary>
        private const string localDll = "mp2032.dll";

        [DllImport(localDll, EntryPoint = "IniciaPorta")]
        private static extern int IniciaPorta(string porta);

        [DllImport(localDll, EntryPoint = "ConfiguraTaxaSerial")]
        private static extern int ConfiguraTaxaSerial(int taxa);

        [DllImport(localDll, EntryPoint = "ConfiguraModeloImpressora")]
        private static extern int ConfiguraModeloImpressora(int iModelo);

        [DllImport(localDll, EntryPoint = "AcionaGuilhotina")]
        private static extern int AcionaGuilhotina(int guilhotina);

        [DllImport(localDll, EntryPoint = "FechaPorta")]
        private static extern int FechaPorta();

        [DllImport(localDll, EntryPoint = "FormataTX")]
        private static extern int FormataTX(string BufTras, int TpoLtra, int Italic, int Sublin, int expand, int enfat);

        [DllImport(localDll, EntryPoint = "BematechTX")]
        private static extern int BematechTX(string BufTras);

        [DllImport(localDll, EntryPoint = "SelecionaQualidadeImpressao")]
        private static extern int SelecionaQualidadeImpressao(int flag);

        [DllImport(localDll, EntryPoint = "ConfiguraCodigoBarras")]
        private static extern int ConfiguraCodigoBarras(int Altura, int Largura, int PosicaoCaracteres, int Fonte, int Margem);

        [DllImport(localDll, EntryPoint = "ImprimeCodigoBarrasCODE128")]
        private static extern int ImprimeCodigoBarrasCODE128(string Codigo);

        /// <summary>
        /// Returns "Texto impresso" on success. When errors occur, their messages come before that
        /// text unless abortarEmCasoDeErro returned early, so callers cannot detect failure from
        /// the last line alone.
        /// </summary>
        public static string ImprimeEtiqueta(GerImpressoraModel configuracaoImpressora, string conteudoArquivo, bool abortarEmCasoDeErro = false)
        {
            StringBuilder msgRetorno = new StringBuilder();
            string quebraLinha = "\r\n";

            // The port is closed before it is opened, and a result of zero or less from either
            // call ends the job with an error string.
            int retorno = FechaPorta();
            if (retorno <= 0)
            {
                return $"[Erro 2498] Problemas ao fechar a Porta de Comunicação [{configuracaoImpressora.PortaComunicacao}].";
            }

            retorno = IniciaPorta(configuracaoImpressora.PortaComunicacao);
            if (retorno <= 0)
            {
                return $"[Erro 2499] Problemas ao abrir a Porta de Comunicação [{configuracaoImpressora.PortaComunicacao}].";
            }

            int Largura = 0;
            int Posicao = 2;
            int Fonte = 0;

            // The return value is not checked; a null QualidadeImpressao is sent as 0.
            retorno = SelecionaQualidadeImpressao(configuracaoImpressora.QualidadeImpressao ?? 0);

            int cont = 0;
            // Splits on each CR or LF character separately, so "\r\n" yields an empty entry that
            // RemoveEmptyEntries drops along with any blank lines.
            var linhas = conteudoArquivo.Split(quebraLinha.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            foreach (string linha in linhas)
            {
                if (linha.StartsWith("***"))
                {
                    cont = cont + 1;
                    retorno = ConfiguraCodigoBarras(162, Largura, Posicao, Fonte, 0);
                    // Strips every asterisk, including any inside the code, so "***ABC*12" prints
                    // as "ABC12".
                    string barCode = RemoveCaracter(linha, '*');
                    retorno = ImprimeCodigoBarrasCODE128(barCode);

                    // For both barcodes and text, only a return of 0 counts as failure, so the
                    // message always reports Erro [0].
                    if (retorno == 0)
                    {
                        msgRetorno.Append("[Erro 2500] Problemas na impressão do código de barras: " + barCode + "\n" + $"Erro [{retorno}]. Possíveis causas: Impressora desligada, off-line ou sem papel." + quebraLinha);

                        if (abortarEmCasoDeErro)
                        {
                            FechaPorta();
                            return msgRetorno.ToString();
                        }
                    }

                    // cont counts the barcodes printed so far. With NroViasRomaneio = 2, the first
                    // barcode passes 0 and the second passes 1; a null or zero copy count always
                    // passes 1.
                    retorno = AcionaGuilhotina(cont < (configuracaoImpressora.NroViasRomaneio ?? 0) && configuracaoImpressora.NroViasRomaneio.HasValue ? 0 : 1);

                    // Any result other than 1 counts as a cut failure.
                    if (retorno != 1)
                    {
                        msgRetorno.Append("[Erro 2500] Problemas no corte do papel.\n" + $"Erro [{retorno}]. Possíveis causas: Impressora desligada, off-line ou sem papel." + quebraLinha);

                        if (abortarEmCasoDeErro)
                        {
                            FechaPorta();
                            return msgRetorno.ToString();
                        }
                    }
                }
                else
                {
                    // Text lines go through FormataTX with 3 as TpoLtra and zero for the Italic,
                    // Sublin, expand and enfat arguments.
                    retorno = FormataTX(linha, 3, 0, 0, 0, 0);

                    if (retorno == 0)
                    {
                        msgRetorno.Append("[Erro 2500] Problemas na impressão do texto: " + linha + "\n" + $"Erro [{retorno}]. Possíveis causas: Impressora desligada, off-line ou sem papel." + quebraLinha);

                        if (abortarEmCasoDeErro)
                        {
                            FechaPorta();

                            return msgRetorno.ToString();
                        }
                    }
                }
            }


            FechaPorta();
            msgRetorno.Append("Texto impresso");

            return msgRetorno.ToString();
        }

        /// <summary>
        /// Builds a copy of texto with every occurrence of caracter removed; an empty input returns
        /// an empty string.
        /// </summary>
        private static string RemoveCaracter(string texto, char caracter)
        {
            string txt = "";
            var letras = texto.ToArray();
            foreach (var letra in letras)
            {
                if (letra != caracter)
                {
                    txt += letra;
                }
            }
            return txt;
        }
    }
}
