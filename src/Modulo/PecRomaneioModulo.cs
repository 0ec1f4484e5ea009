/*
 * Fetches the romaneio records pending for a contact from a web API, turns each into print files
 * saved on disk, and sends them to a printer while building a log text. GeraArquivoRomaneio goes
 * ahead only when AcessaApiModulo exposes a Token, posts to ObtemRegistrosParaImpressao, then for
 * each record posts to GeraArquivoEtiqueta. Each returned file then goes to BematechMp2032Modulo
 * when a driver code comes back, or to the returned shell command otherwise, and the access time
 * is recorded through GerImpressoraModulo. ConfiguracaoImpressora uses the same token check and
 * configuration endpoint only to report the printer setup.
 */
using ImprimeRomaneio.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace ImprimeRomaneio.Modulo
{
    public class PecRomaneioModulo
    {
        /// <summary>
        /// Returns the accumulated log rather than throwing on API failures; richTextBox is written
        /// to only in the command branch, and a failed process start ends the method early with
        /// just an error text.
        /// </summary>
        public static string GeraArquivoRomaneio(ConfiguraAcessoModel dadosConexao, long contato, long romaneio, int usuario, bool reimpressao, RichTextBox richTextBox)
        {
            // Collects every message in order; most entries end with Environment.NewLine so the
            // log reads line by line.
            string mensagemRetorno = "";
            string quebraLinha = Environment.NewLine;

            // Reused for every request in the method; Impressora starts from the non-nullable
            // configured int, so the later .Value reads never meet null.
            PecRomaneioBaseModel dadosEnvioBase = new PecRomaneioBaseModel
            {
                Empresa     = dadosConexao.Empresa,
                Revenda     = dadosConexao.Revenda,
                Impressora  = dadosConexao.Impressora,
                Contato     = contato,
                Usuario     = usuario
            };
            AcessaApiModulo acessaApi = new AcessaApiModulo(dadosConexao);
            GerImpressoraModulo gerImpressoraModulo = new GerImpressoraModulo(dadosConexao);

            if (acessaApi.Token != null)
            {
                // A null result and an empty list are both treated as nothing to print.
                List<PecIdentificadorRomaneioModel> listaRomaneios = acessaApi.Post<List<PecIdentificadorRomaneioModel>, PecRomaneioBaseModel>(dadosConexao.ApiUrl + "Pecas/ManutencaoRomaneio/PecRomaneio/ObtemRegistrosParaImpressao", dadosEnvioBase);

                if (listaRomaneios is null || listaRomaneios.Count == 0)
                {
                    mensagemRetorno += $"Contato {contato}/{dadosEnvioBase.Empresa}.{dadosEnvioBase.Revenda} não possui romaneios para impressão" + quebraLinha;
                }

                else
                {
                    // A romaneio of zero or less keeps every pending record; a positive value
                    // filters, e.g. romaneio 15 keeps only records whose Romaneio is 15.
                    if (romaneio > 0)
                    {
                        listaRomaneios = listaRomaneios.FindAll(x => x.Romaneio == romaneio);
                        if (listaRomaneios.Count == 0)
                            mensagemRetorno += $"Romaneio {romaneio} não pertence ao contato {contato}/{dadosEnvioBase.Empresa}.{dadosEnvioBase.Revenda}" + quebraLinha;
                    }
                }

                // The ?? guard turns the null case into a loop with no iterations instead of an
                // exception.
                foreach (PecIdentificadorRomaneioModel dadosEnvioRomaneio in listaRomaneios ?? new List<PecIdentificadorRomaneioModel>())
                {
                    mensagemRetorno += "Dados romaneio a ser impresso: " + JsonConvert.SerializeObject(dadosEnvioRomaneio, Formatting.Indented) + quebraLinha;
                    // reimpressao is embedded in the path, where a bool interpolates as True or
                    // False.
                    PecRomaneioArquivoModel arquivoParaImprimir = acessaApi.Post<PecRomaneioArquivoModel, PecIdentificadorRomaneioModel>(dadosConexao.ApiUrl + $"Pecas/ManutencaoRomaneio/PecRomaneio/GeraArquivoEtiqueta/{reimpressao}", dadosEnvioRomaneio);

                    if (arquivoParaImprimir != null)
                    {
                        List<string> conteudoParaImprimir = arquivoParaImprimir.ConteudoArquivoBase64;
                        int indice = 0;
                        foreach (string conteudoArquivoBase64 in conteudoParaImprimir)
                        {
                            // With NomeArquivo "etiq.txt" the files become "etiq-00.txt",
                            // "etiq-01.txt" and so on; the name must contain a dot, since
                            // LastIndexOf returns -1 otherwise and Insert throws.
                            string nomeArquivo = arquivoParaImprimir.NomeArquivo.Insert(arquivoParaImprimir.NomeArquivo.LastIndexOf('.'), $"-{indice:00}");
                            indice++;
                            mensagemRetorno += $"Arquivo gerado: {nomeArquivo}" + quebraLinha;
                            // Invalid Base64 throws a FormatException that is not caught here;
                            // valid content is decoded as UTF-8 text.
                            string conteudoImprimir = Encoding.UTF8.GetString(Convert.FromBase64String(conteudoArquivoBase64));
                            mensagemRetorno += conteudoImprimir + quebraLinha;

                            // Overwrites any existing file of that name; a relative name resolves
                            // against the process working directory.
                            File.WriteAllText(nomeArquivo, conteudoImprimir);

                            // A driver code takes precedence: when both it and ComandoDeImpressao
                            // are present, only this branch runs.
                            if (arquivoParaImprimir.CodigoImpressoraDriverProprietario.HasValue)
                            {
                                // Points the configuration request at the driver's printer; the
                                // change stays in dadosEnvioBase for later files and records.
                                dadosEnvioBase.Impressora = arquivoParaImprimir.CodigoImpressoraDriverProprietario.Value;
                                GerImpressoraModel parConfImpressora = acessaApi.Post<GerImpressoraModel, PecRomaneioBaseModel>(dadosConexao.ApiUrl + "Pecas/ManutencaoRomaneio/PecRomaneio/ConfiguracaoDriverImpressora", dadosEnvioBase);
                                mensagemRetorno += "Parâmetros de configuração da impressora: " + JsonConvert.SerializeObject(parConfImpressora, Formatting.Indented) + quebraLinha;

                                // Skips to the next file without printing or recording access.
                                if (parConfImpressora == null)
                                {
                                    mensagemRetorno += "Falha ao obter configuração da impressora" + quebraLinha;
                                    continue;
                                }
                                // Only "B" prints here, with the Bematech module's returned text
                                // appended to the log.
                                if (parConfImpressora.ImpressoraEtiqueta == "B")
                                {
                                    mensagemRetorno += BematechMp2032Modulo.ImprimeEtiqueta(parConfImpressora, conteudoImprimir, false);
                                }
                                else
                                {
                                    // Other driver codes only show a message box, yet the access
                                    // is still recorded below.
                                    MessageBox.Show($"Impressão pelo driver de impressora {arquivoParaImprimir.CodigoImpressoraDriverProprietario.Value} ainda não está disponível");
                                }

                                // Stamps the current time against the printer number now held in
                                // dadosEnvioBase.
                                GerImpressoraConfiggAppBaseModel configuraAtualizaAcesso = new GerImpressoraConfiggAppBaseModel
                                {
                                    Empresa = dadosEnvioBase.Empresa,
                                    Revenda = dadosEnvioBase.Revenda,
                                    Impressora = dadosEnvioBase.Impressora.Value,
                                    UltimoAcesso = DateTime.Now
                                };

                                gerImpressoraModulo.GravaUltimoAcessoImpressora(dadosConexao, configuraAtualizaAcesso);
                            }
                            else if (!string.IsNullOrEmpty(arquivoParaImprimir.ComandoDeImpressao))
                            {
                                // The command must read "program argument" with at least one
                                // space; only the first two tokens are used, so an argument with
                                // spaces is cut at its first space.
                                string[] comando = arquivoParaImprimir.ComandoDeImpressao.Split(' ');
                                // With NomeArquivo "etiq.txt", command "imprime.exe dir/etiq.txt"
                                // and the second file, the argument becomes "dir\etiq-01.txt": the
                                // plain name is swapped for the numbered one and slashes become
                                // backslashes.
                                comando[1] = comando[1].Replace(arquivoParaImprimir.NomeArquivo, nomeArquivo).Replace("/", @"\");

                                richTextBox.AppendText($"\r\nExecutando impressão através do comando {comando[0]} {comando[1]}");
                                // Pumps pending window messages so the appended text can appear
                                // before the process starts and the pause below.
                                Application.DoEvents();

                                try
                                {
                                    // Process.Start does not wait for the program to finish;
                                    // access is recorded only when the start does not throw.
                                    Process.Start(comando[0], comando[1]);
                                    GerImpressoraConfiggAppBaseModel configuraAtualizaAcesso = new GerImpressoraConfiggAppBaseModel
                                    {
                                        Empresa = dadosEnvioBase.Empresa,
                                        Revenda = dadosEnvioBase.Revenda,
                                        Impressora = dadosEnvioBase.Impressora.Value,
                                        UltimoAcesso = DateTime.Now
                                    };

                                    gerImpressoraModulo.GravaUltimoAcessoImpressora(dadosConexao, configuraAtualizaAcesso);
                                }
                                catch (Exception ex)
                                {
                                    // A failed start abandons the whole run: the log so far and
                                    // any remaining files and records are dropped.
                                    return "Falha ao imprimir arquivo: " + ex.Message + " \r\nVerifique a localização do arquivo " + comando[0] + " responsável pela impressão de " + comando[1] + ".";
                                }

                                // IntervaloImpressao counts seconds, e.g. 3 gives
                                // Thread.Sleep(3000), blocking the calling thread between command
                                // prints.
                                if (arquivoParaImprimir.IntervaloImpressao > 0)
                                    Thread.Sleep(1000 * arquivoParaImprimir.IntervaloImpressao);

                                mensagemRetorno += $"Arquivo impresso através do comando {comando[0]}";
                            }
                            else
                            {
                                // Reached when the file has neither a driver code nor a command;
                                // the file is still left on disk.
                                mensagemRetorno += $"Falha: Arquivo gerado não possui configuração de driver ou de comando de impressão" + quebraLinha;
                            }
                        }
                    }
                    else
                    {
                        // A failed file request for one record is logged and the loop moves on to
                        // the next record.
                        mensagemRetorno += "Falha ao obter arquivo para o romaneio indicado" + quebraLinha;
                    }
                }
            }
            else
            {
                // Without a token no request is sent and the log holds only this message.
                mensagemRetorno = "Falha ao buscar token de autenticação: verifique suas configurações de acesso";
            }
            return mensagemRetorno;

        }

        /// <summary>
        /// Reports the configuration of the printer named in the settings: with somenteDescricao
        /// true it returns just DesImpressora or a failure text, otherwise the whole object as
        /// indented JSON.
        /// </summary>
        internal static string ConfiguracaoImpressora(ConfiguraAcessoModel dadosConexao, bool somenteDescricao)
        {
            string mensagemRetorno = "";
            string quebraLinha = Environment.NewLine;

            // Same request shape as the print flow, with Contato fixed at 0 and Impressora taken
            // directly from the settings.
            PecRomaneioBaseModel dadosEnvio = new PecRomaneioBaseModel
            {
                Empresa = dadosConexao.Empresa,
                Revenda = dadosConexao.Revenda,
                Contato = 0,
                Impressora = dadosConexao.Impressora

            };

            AcessaApiModulo acessaApi = new AcessaApiModulo(dadosConexao);

            if (acessaApi.Token != null)
            {
                GerImpressoraModel parConfImpressora = acessaApi.Post<GerImpressoraModel, PecRomaneioBaseModel>(dadosConexao.ApiUrl + "Pecas/ManutencaoRomaneio/PecRomaneio/ConfiguracaoDriverImpressora", dadosEnvio);


                if (somenteDescricao)
                {
                    mensagemRetorno = parConfImpressora == null ? "Falha ao obter configuração da impressora" : parConfImpressora.DesImpressora;
                }
                else
                {
                    // A null result serializes as the text null, so this branch shows no separate
                    // failure message.
                    mensagemRetorno = "Parâmetros de configuração da impressora: " + JsonConvert.SerializeObject(parConfImpressora, Formatting.Indented) + quebraLinha;
                }


            }
            else
            {
                mensagemRetorno = "Falha ao buscar token de autenticação: verifique suas configurações de acesso";
            }
            return mensagemRetorno;
        }
    }
}
