/*
 * Polls a server for romaneio entries queued for the printers registered to this machine's IP,
 * prints the pending ones and records each print. The constructor loads the access settings and
 * the printer list, which fills the printer grid, the comma-terminated Impressoras string and the
 * TimerRows interval. Each TimerRows tick, or the fetch button, asks for today's entries for those
 * printers and hands them to PreencheRowsTabelaRomaneios, which prints those without a print date
 * and marks them. The manual panel prints by contact and romaneio on the printer selected in the
 * grid. Every print first overwrites Empresa, Revenda and Impressora in the shared dadosConexao,
 * and log lines are prepended to textHistory, so the newest is on top.
 */
using ImprimeRomaneio.Modulo;
using ImprimeRomaneio.Request;
using ImprimeRomaneio.Model;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MelveLin.DTO.Models.Geral;

namespace ImprimeRomaneio {
    public partial class FormPrincipal : Form {

        /// <summary>
        /// Access settings passed to every module call. Its Empresa, Revenda and Impressora fields
        /// are rewritten before each print, so they always hold the target of the latest print.
        /// tmrInit_Tick closes the form if it is null.
        /// </summary>
        private ConfiguraAcessoModel dadosConexao;
        private ConfiguraAcessoView configuraAcesso = new ConfiguraAcessoView();
        public GerImpressaoRomaneioModulo gerImpressaoModulo;
        public GerImpressoraModulo gerImpressoraModulo;
        /// <summary>
        /// This machine's IP, read once. It selects which printers are loaded and is the key under
        /// which the poll interval is saved.
        /// </summary>
        private readonly string IpAPP = ConectaSocketModulo.ObterIP();
        /// <summary>
        /// Printer codes, each followed by a comma, for example "3,7,". Both searches strip the
        /// last comma with Remove(Length - 1), giving "3,7". When it is empty, both searches do
        /// nothing.
        /// </summary>
        private string Impressoras = "";
        public List<GerImpressaoRomaneioModel> listaRomaneios = new List<GerImpressaoRomaneioModel>();
        public List<GerImpressoraConfigAppRomaneioModel> listaImpressoras = new List<GerImpressoraConfigAppRomaneioModel>();

        /// <summary>
        /// The modules are built from the settings before the controls exist.
        /// ButtonVerifyPrinter_Click needs ImpressorasTable and TimerRows, so it must run after
        /// InitializeComponent. tmrInit defers the null-settings check until the form's message
        /// loop is running.
        /// </summary>
        public FormPrincipal() {
            dadosConexao = configuraAcesso.VerificaDadosDeAcesso();
            gerImpressaoModulo = new GerImpressaoRomaneioModulo(dadosConexao);
            gerImpressoraModulo = new GerImpressoraModulo(dadosConexao);
            InitializeComponent();
            ButtonVerifyPrinter_Click();
            tmrInit.Enabled = true;
        }

        /// <summary>
        /// Reads textBoxContato and textBoxRomaneio, the boxes that BtnAlterarRomaneioSelecionado
        /// fills from the history grid. Both must parse as Int64. A romaneio of zero or less is
        /// logged as printing every romaneio of the contact and is passed on unchanged.
        /// </summary>
        private void BtnGerarArquivosRomaneio_Click(object sender, EventArgs e) {
            if (!Int64.TryParse(textBoxContato.Text, out Int64 contato))
            {
                MessageBox.Show("O código do contato deve possuir um valor numérico inteiro", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!Int64.TryParse(textBoxRomaneio.Text, out Int64 romaneio))
            {
                MessageBox.Show("O código do romaneio deve possuir um valor numérico inteiro", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Logs in again with the stored login and decrypted password before each print. A null
            // result returns without a message from this method.
            var userInfo = LoginModulo.EfetuarLogin(dadosConexao, dadosConexao.Login, CriptografaModulo.Decriptografa(dadosConexao.Senha));
            if (userInfo == null)
            {
                return;
            }
            if (!Int32.TryParse(userInfo.CodigoUsuario, out Int32 codigoUsuario))
            {
                MessageBox.Show("Falha ao converter o código [" + userInfo.CodigoUsuario + "] do usuário [" + userInfo.NomeUsuario + "] retornado pela operação de login", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Cursor.Current = Cursors.WaitCursor;

            if (romaneio <= 0) {
                textHistory.Text = $"{DateTime.Now:dd/MM/yyyy - HH:mm:ss} - Impressão manual de todos os romaneios do contato {contato} solicitado por {userInfo.NomeUsuario}\r\n" + textHistory.Text;
            }
            else {
                textHistory.Text = $"{DateTime.Now:dd/MM/yyyy - HH:mm:ss} - Impressão manual do romaneio {romaneio} do contato {contato} solicitado por {userInfo.NomeUsuario}\r\n" + textHistory.Text;
            }

            if (ImpressorasTable == null || ImpressorasTable.SelectedRows.Count == 0)
            {
                MessageBox.Show("Selecione uma impressora na lista", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Cells 0, 1 and 2 are the Empresa, Revenda and Impressora columns in the order
            // PreencheRowsTabelaImpressoras builds the row. Reordering those columns would send
            // the print to the wrong company, branch or printer.
            var impressoraLinha = ImpressorasTable?.SelectedRows[0].Cells[2];
            var empresaLinha = ImpressorasTable?.SelectedRows[0].Cells[0];
            var revendaLinha = ImpressorasTable?.SelectedRows[0].Cells[1];

            dadosConexao.Empresa = Convert.ToInt32(empresaLinha.Value);
            dadosConexao.Revenda = Convert.ToInt32(revendaLinha.Value);
            dadosConexao.Impressora = Convert.ToInt32(impressoraLinha.Value);

            // True marks this as a manual print. The text GeraArquivoRomaneio returns replaces
            // richTextBox1, which is also passed in.
            richTextBox1.Text = PecRomaneioModulo.GeraArquivoRomaneio(dadosConexao, contato, romaneio, codigoUsuario, true, richTextBox1);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Prints one list for the given company, branch and printer. It is called for each pending
        /// entry during a poll and passes false to GeraArquivoRomaneio, whereas the manual button
        /// passes true. The efetuarLogin parameter is not read. It returns false when the login
        /// fails, so nothing was sent to the printer.
        /// </summary>
        private bool btnGerarArquivosRomaneio_Click(Int32 empresa, Int32 revenda, Int32 impressora, Int64 contato, Int64 romaneio, bool efetuarLogin = true) {
            var userInfo = LoginModulo.EfetuarLogin(dadosConexao, dadosConexao.Login, CriptografaModulo.Decriptografa(dadosConexao.Senha));
            if (userInfo == null)
            {
                return false;
            }
            if (!Int32.TryParse(userInfo.CodigoUsuario, out Int32 codigoUsuario))
            {
                MessageBox.Show("Falha ao converter o código [" + userInfo.CodigoUsuario + "] do usuário [" + userInfo.NomeUsuario + "] retornado pela operação de login", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            textHistory.Text = $"{DateTime.Now:dd/MM/yyyy - HH:mm:ss} - Preparando para imprimir romaneio {romaneio} - solicitado por {userInfo.NomeUsuario}\r\n" + textHistory.Text;
            Cursor.Current = Cursors.WaitCursor;
            
            dadosConexao.Empresa = empresa;
            dadosConexao.Revenda = revenda;
            dadosConexao.Impressora = impressora;

            richTextBox1.Text = PecRomaneioModulo.GeraArquivoRomaneio(dadosConexao, contato, romaneio, codigoUsuario, false, richTextBox1);
            Cursor.Current = Cursors.Default;
            return true;
        }

        private void FormPrincipal_FormClosing(object sender, FormClosingEventArgs e) {
        }

        /// <summary>
        /// The settings are reloaded only when the dialog returns OK, and tmrInit is re-armed so a
        /// null result still closes the form. The printer list is reloaded either way.
        /// </summary>
        private void btnReconfigura_Click(object sender, EventArgs e) {
            if (configuraAcesso.ShowDialog() == DialogResult.OK) {
                dadosConexao = configuraAcesso.VerificaDadosDeAcesso();
                tmrInit.Enabled = true;
            }
            ButtonVerifyPrinter_Click();
        }

        /// <summary>
        /// A one-shot check. It disables itself first, so the warning and Close run at most once
        /// per enable.
        /// </summary>
        private void tmrInit_Tick(object sender, EventArgs e) {
            tmrInit.Enabled = false;
            if (dadosConexao == null) {
                MessageBox.Show("Falha ao obter configuração de acesso!\r\nEste aplicativo não funciona se a configuração de acesso não for gravada", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Close();
            }
        }

        /// <summary>
        /// Rebuilds the printer grid from the server for this IP. The poll interval comes from the
        /// first printer's TimerRomaneio, in seconds, and falls back to 60 when it is zero or less.
        /// For example, 15 gives 15000 ms, and 0 gives 60000 ms.
        /// </summary>
        public void ButtonVerifyPrinter_Click() {
            Cursor.Current = Cursors.WaitCursor;
            Cursor.Current = Cursors.Default;
            listaImpressoras = gerImpressoraModulo.ObterImpressoras(dadosConexao, IpAPP);

            if (listaImpressoras != null && listaImpressoras.Count > 0) {
                var intervalo = Convert.ToInt32(listaImpressoras[0].TimerRomaneio) > 0 ? Convert.ToInt32(listaImpressoras[0].TimerRomaneio) : 60;
                TimerRows.Interval = intervalo * 1000;
                PreencheRowsTabelaImpressoras(listaImpressoras);
            }
            else
            {
                // With no printer for this machine, both the grid and the list the poll sends
                // (Impressoras) are emptied.
                ImpressorasTable.Rows.Clear();
                Impressoras = "";
            }

            RomaneiosImpressos_CellContentClick();
        }

        /// <summary>
        /// Clears and rebuilds both the grid and Impressoras from the list. When impressora and
        /// dataImpressao are both given, the matching printer gets that date as UltimoAcesso and is
        /// saved to the server before its row is added. The row's cell order must match the
        /// designer columns, because the manual print reads cells 0 to 2 by position.
        /// </summary>
        private void PreencheRowsTabelaImpressoras(List<GerImpressoraConfigAppRomaneioModel> lista, int? impressora = null, DateTime? dataImpressao = null)
        {
            ImpressorasTable.Rows.Clear();
            Impressoras = "";

            foreach (var item in lista)
            {
                if (dataImpressao != null && impressora == item.Impressora)
                {
                    item.UltimoAcesso = dataImpressao;
                    gerImpressoraModulo.GravaImpressorasPorIP(dadosConexao, item);
                }

                object[] row = {
                    item.Empresa,
                    item.Revenda,
                    item.Impressora,
                    gerImpressoraModulo.ObterDescricaoTipoImpressora(item.TipoImpressora),
                    item.DesImpressora,
                    item.IpAplicativo,
                    item.UltimoAcesso != null? item.UltimoAcesso.Value.ToString() : ""
                };
                ImpressorasTable.Rows.Add(row);
                Impressoras += item.Impressora.ToString() + ",";
            }
        }
        
        /// <summary>
        /// Walks the server list in order and prints, one by one, every entry whose DataImpressao
        /// is null. Entries that already have a print date are only shown in the grid. The flag
        /// below records whether anything was pending, so the "no pending" log line appears only
        /// when the whole pass found nothing pending. With imprimePendentes false (the history
        /// search) pending entries are only shown.
        /// </summary>
        private void PreencheRowsTabelaRomaneios(List<GerImpressaoRomaneioModel> lista, bool imprimePendentes = true)
        {
            RomaneiosImpressos.Rows.Clear();

            var possuiPendentes = false;
            foreach (var item in lista)
            {
                object[] row = {
                    item.Id,
                    item.Empresa,
                    item.Revenda,
                    item.Impressora,
                    item.Contato,
                    item.Romaneio,
                    gerImpressaoModulo.ObterDescricaoDirecao(item.TipoRomaneio),
                    item.DataImpressao
                };
                // Each row is added before the pending check, so the grid shows printed and
                // pending entries alike.
                RomaneiosImpressos.Rows.Add(row);

                if (item.DataImpressao != null) continue;

                possuiPendentes = true;
                if (!imprimePendentes) continue;
                textHistory.Text = $"Preparando para imprimir romaneio {item.Romaneio} - {DateTime.Now:dd/MM/yyyy - HH:mm:ss}\r\n" + textHistory.Text;
                if (!btnGerarArquivosRomaneio_Click(item.Empresa, item.Revenda, item.Impressora, item.Contato, item.Romaneio, false)) continue;
                // The print date and user are set only after the call above got past the login, so
                // a failed login leaves the entry pending. AtualizaRomaneiosImpressos then sends
                // them to the server. If that update does not reach the server, the entry stays
                // pending there and will be printed again on a later poll.
                item.DataImpressao = DateTime.Now;
                item.UsuarioImpressao = item.UsuarioSolicitacao;
                gerImpressaoModulo.AtualizaRomaneiosImpressos(dadosConexao, item);

                // After each printed entry the printer list is fetched again.
                // PreencheRowsTabelaImpressoras then saves that printer's last print time and
                // redraws the printer grid, once per entry printed.
                listaImpressoras = gerImpressoraModulo.ObterImpressoras(dadosConexao, IpAPP);
                PreencheRowsTabelaImpressoras(listaImpressoras, item.Impressora, item.DataImpressao);
            }

            if (possuiPendentes == false)
            {
                textHistory.Text = "Não possui romaneios pendentes: " + DateTime.Now.ToString("dd/MM/yyyy - HH:mm:ss") +
                                   "\r\n" + textHistory.Text;
            }
        }

        private void RomaneiosImpressos_CellContentClick()
        {
        }

        /// <summary>
        /// Builds the automatic poll request: entries from midnight today with no end date, for
        /// every printer in Impressoras. The date pickers are reset to today so a later history
        /// search starts from the same day.
        /// </summary>
        private void AtualizarRomaneiosAImprimir()
        {
            try {
                if (Impressoras.Length > 0) {
                    var filtro = new GerImpressaoRomaneioRequest
                    {
                        Impressoras = Impressoras.Remove(Impressoras.Length - 1),
                        DataInicio = DateTime.Now.Date,
                        DataFim = null,
                    };
                    dataInicial.Value = DateTime.Now;
                    dataFinal.Value = DateTime.Now;
                    // A null result throws at Count and falls into the catch below.
                    var romaneiosAImprimir = gerImpressaoModulo.ObterListaRomaneiosPorMinuto(dadosConexao, filtro);

                    if (romaneiosAImprimir.Count > 0) {
                        PreencheRowsTabelaRomaneios(romaneiosAImprimir);
                    }
                    else {
                        RomaneiosImpressos.Rows.Clear();
                        textHistory.Text = "Não possui romaneios pendentes: " + DateTime.Now.ToString("dd/MM/yyyy - HH:mm:ss") + "\r\n" + textHistory.Text;
                    }
                }
            }
            catch (Exception ex) {
                TimerRows.Enabled = false;
                MessageBox.Show($@"Erro: {ex.Message}");
            }
        }

        /// <summary>
        /// Fires every TimerRows.Interval ms: 30000 from the designer until
        /// ButtonVerifyPrinter_Click or ButtonGravarTempoRequisicao_Click replaces it.
        /// </summary>
        private void TimerRows_Tick(object sender, EventArgs e)
        {
            AtualizarRomaneiosAImprimir();
        }

        /// <summary>
        /// History search from midnight of the initial date to the final picker's value, which
        /// keeps its time of day. Passing false shows pending entries without printing them. Unlike
        /// the poll, this method has no try/catch.
        /// </summary>
        private void ProcurarRomaneiosImpressos_Click(object sender, EventArgs e)
        {
            if (Impressoras.Length > 0) {
                var filtro = new GerImpressaoRomaneioRequest()
                {
                    Impressoras = Impressoras.Remove(Impressoras.Length - 1),
                    DataInicio = dataInicial.Value.Date,
                    DataFim = dataFinal.Value,
                };
                var romaneiosImpressos = gerImpressaoModulo.ObterListaRomaneiosPorMinuto(dadosConexao, filtro);

                if (romaneiosImpressos != null && romaneiosImpressos.Count > 0) {
                    PreencheRowsTabelaRomaneios(romaneiosImpressos, false);
                }
                else {
                    RomaneiosImpressos.Rows.Clear();
                }
            }
        }

        private void BuscarRomaneiosParaImprimir_Click(object sender, EventArgs e) {
            AtualizarRomaneiosAImprimir();
        }

        /// <summary>
        /// Accepts whole seconds of at least 10. For example, 25 sets TimerRows to 25000 ms at once
        /// and then saves 25 for this IP, so ButtonVerifyPrinter_Click reads it back on the next
        /// load. The server's reply text is shown as the message.
        /// </summary>
        private void ButtonGravarTempoRequisicao_Click(object sender, EventArgs e) {
            if (!Int32.TryParse(intervaloImpressao.Text, out Int32 intervalo) || intervalo < 10)
            {
                MessageBox.Show("Tempo mínimo de atualização dos romaneios é de 10 segundos!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            TimerRows.Interval = intervalo * 1000;
            GerImpressoraTimerRomaneioModel timerRomaneioModel = new GerImpressoraTimerRomaneioModel()
            {
                IpAplicativo = IpAPP,
                TimerRomaneio = intervalo,
            };

            MessageBox.Show(gerImpressoraModulo.GravaTimerRomaneio(dadosConexao, timerRomaneioModel), "Sucesso!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Runs on SelectionChanged and copies cell 4 (Contato) and cell 5 (Romaneio) of the
        /// current row into the manual panel, so that row can be printed again by hand. With no
        /// current row, both boxes are set to null and so come out empty.
        /// </summary>
        private void BtnAlterarRomaneioSelecionado(object sender, EventArgs e) {
            textBoxContato.Text = RomaneiosImpressos?.CurrentRow?.Cells[4].Value?.ToString();
            textBoxRomaneio.Text = RomaneiosImpressos?.CurrentRow?.Cells[5].Value?.ToString();
        }
        
        private void BtnLimparLogs(object sender, EventArgs e) {
            textHistory.Text = "";
        }
    }
}
