/*
 * Loads and edits the API URL, login and password, stored in config.cfg as Base64 of UTF-8 JSON,
 * and manages which printers listed in the grid are tied to this app's IP. VerificaDadosDeAcesso
 * is the entry point: it caches the model in ConfiguraAcesso, reading the file if present or
 * otherwise showing this form modally. Each button handler copies the text boxes into that shared
 * model before calling a module, so they rely on VerificaDadosDeAcesso having created it.
 * Refreshing fills the grid from ObterImpressoras; saving writes the file and then walks the rows,
 * claiming or releasing printers by comparing each row's IP with IpAPP.
 */
using ImprimeRomaneio.Model;
using ImprimeRomaneio.Modulo;

using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ImprimeRomaneio
{
    public partial class ConfiguraAcessoView : Form

    {
        /// <summary>
        /// Relative path, resolved against the current working directory, the same directory
        /// checked for spaces.
        /// </summary>
        private const string ArquivoConfiguracao = "config.cfg";
        /// <summary>
        /// Computed once per form instance; every comparison with a row's IpAplicativo uses this
        /// value.
        /// </summary>
        private readonly string IpAPP = ConectaSocketModulo.ObterIP();

        /// <summary>
        /// Null until VerificaDadosDeAcesso runs; the handlers dereference it without checking.
        /// </summary>
        private ConfiguraAcessoModel ConfiguraAcesso = null;

        public ConfiguraAcessoView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Later calls return the cached model without reading the file again. Returns null when
        /// the working directory contains a space or the dialog closes without OK.
        /// </summary>
        public ConfiguraAcessoModel VerificaDadosDeAcesso()
        {
            if (ConfiguraAcesso == null)
            {
                String dir = System.IO.Directory.GetCurrentDirectory();
                // For a path such as C:\Program Files\X this shows the error and returns null;
                // nothing is cached, so the next call checks again.
                if (dir.Contains(" "))
                {
                    MessageBox.Show("Esse aplicativo não executará corretamente se instalado em " + dir + ".\r\nReinstale o aplicativo num caminho sem espaços, como, por exemplo: C:\\Apollo ou C:\\ImpressoraApollo, e inicie novamente.", "Falha na instalação do aplicativo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }

                if (!System.IO.Directory.Exists("./arquivos"))
                    System.IO.Directory.CreateDirectory("arquivos");

                if (System.IO.File.Exists(ArquivoConfiguracao))
                {
                    // Lines are joined with no separator, so a Base64 payload split over several
                    // lines is rejoined; btnGravarClick writes it as one line.
                    String[] lines = System.IO.File.ReadAllLines(ArquivoConfiguracao);
                    string concat = "";
                    foreach (String line in lines)
                        concat = concat + line;
                    // Reverses the save: Base64 to UTF-8 JSON to model. Malformed content throws
                    // from FromBase64String or the deserializer.
                    String decode = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(concat));
                    ConfiguraAcesso = Newtonsoft.Json.JsonConvert.DeserializeObject<ConfiguraAcessoModel>(decode);
                    edtLogin.Text = ConfiguraAcesso.Login;
                    // Senha is stored after Criptografa, so Decriptografa restores it for the text
                    // box.
                    edtSenha.Text = CriptografaModulo.Decriptografa(ConfiguraAcesso.Senha);
                    edtUrl.Text = ConfiguraAcesso.ApiUrl;
                }
                else {
                    // Assigned before ShowDialog so the handlers have an object to fill. It stays
                    // cached if the dialog is cancelled, so a later call returns this model
                    // without reopening the form.
                    ConfiguraAcesso = new ConfiguraAcessoModel();
                    // btnGravar has DialogResult.OK, so clicking it runs the save and then closes
                    // the dialog with OK.
                    if (this.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        return null;
                }
            }

            return ConfiguraAcesso;
        }

        private void btnGravarClick(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            ConfiguraAcesso.ApiUrl = edtUrl.Text;
            ConfiguraAcesso.Login = edtLogin.Text;
            ConfiguraAcesso.Senha = CriptografaModulo.Criptografa(edtSenha.Text);

            // Same Base64-of-JSON format that VerificaDadosDeAcesso decodes.
            var json = Newtonsoft.Json.JsonConvert.SerializeObject(ConfiguraAcesso);
            var encode = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(json));
            System.IO.File.WriteAllText(ArquivoConfiguracao, encode);
            Cursor.Current = Cursors.Default;

            GerImpressoraConfigAppRomaneioModel gerImpressoraConfigApp;
            GerImpressoraModulo gerImpressoraModulo = new GerImpressoraModulo(ConfiguraAcesso);
            foreach (DataGridViewRow row in ImpressorasTable.Rows)
            {
                // A null or non-boolean cell leaves cad false.
                bool.TryParse(row.Cells["Cadastrada"].Value?.ToString(), out bool cad);

                DateTime? ultimoAcesso = null;
                // An empty date cell keeps UltimoAcesso null; other text is parsed by
                // Convert.ToDateTime under the current culture and throws if unparseable.
                if (!string.IsNullOrEmpty(row.Cells["UltimoAcesso"].Value?.ToString()))
                {
                    ultimoAcesso = System.Convert.ToDateTime(row.Cells["UltimoAcesso"].Value?.ToString());
                }


                // Convert.ToInt32 of a null string yields 0; non-numeric text throws.
                gerImpressoraConfigApp = new GerImpressoraConfigAppRomaneioModel()
                {
                    TipoImpressora = gerImpressoraModulo.ObterValorTipoImpressora(row.Cells["TipoDeImpressora"].Value?.ToString()),
                    DesImpressora = row.Cells["Descricao"].Value?.ToString(),
                    Cadastrada = cad,
                    TestarImpressao = row.Cells["TestarImpressao"].Value?.ToString(),
                    Empresa = System.Convert.ToInt32(row.Cells["Empresa"].Value?.ToString()),
                    Revenda = System.Convert.ToInt32(row.Cells["Revenda"].Value?.ToString()),
                    Impressora = System.Convert.ToInt32(row.Cells["Impressora"].Value?.ToString()),
                    IpAplicativo = row.Cells["IpAplicativo"].Value?.ToString(),
                    UltimoAcesso = ultimoAcesso
                };


                // A ticked row with no IP is claimed for IpAPP and saved. An unticked row with no
                // IP is not sent by this branch.
                if (gerImpressoraConfigApp.IpAplicativo == null || String.IsNullOrEmpty(gerImpressoraConfigApp.IpAplicativo))
                {
                    if (gerImpressoraConfigApp.Cadastrada && gerImpressoraConfigApp.IpAplicativo != IpAPP)
                    {
                        gerImpressoraConfigApp.IpAplicativo = IpAPP;
                        gerImpressoraModulo.GravaImpressorasPorIP(ConfiguraAcesso, gerImpressoraConfigApp, null);
                        continue;
                    }
                }

                // A ticked row owned by another IP is overwritten only after confirmation;
                // answering No unticks it. Either way continue skips the release check.
                if (gerImpressoraConfigApp.IpAplicativo != IpAPP && !String.IsNullOrEmpty(gerImpressoraConfigApp.IpAplicativo) && gerImpressoraConfigApp.Cadastrada)
                {

                    DialogResult returnQuestion = MessageBox.Show($"A impressora {gerImpressoraConfigApp.Impressora} está cadastrada em outro IP. Confirma substituição?", "Atenção!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (returnQuestion == DialogResult.Yes)
                    {
                        gerImpressoraConfigApp.IpAplicativo = IpAPP;
                        gerImpressoraModulo.GravaImpressorasPorIP(ConfiguraAcesso, gerImpressoraConfigApp, null);
                    }
                    else if (returnQuestion == DialogResult.No)
                    {
                        row.Cells["Cadastrada"].Value = false;
                    }

                    continue;
                }

                // An unticked row still owned by IpAPP is released by saving it with a null IP.
                // Ticked rows already on IpAPP are not sent.
                if (gerImpressoraConfigApp.IpAplicativo == IpAPP && !gerImpressoraConfigApp.Cadastrada)
                {
                    gerImpressoraConfigApp.IpAplicativo = null;
                    gerImpressoraModulo.GravaImpressorasPorIP(ConfiguraAcesso, gerImpressoraConfigApp, null);
                }

            }
        }
        /// <summary>
        /// Tests the values typed in the boxes, not the saved file; they overwrite ConfiguraAcesso
        /// in memory but are not written to disk.
        /// </summary>
        private void btnTestar_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            ConfiguraAcesso.ApiUrl = edtUrl.Text;
            ConfiguraAcesso.Login = edtLogin.Text;
            ConfiguraAcesso.Senha = CriptografaModulo.Criptografa(edtSenha.Text);

            var api = new AcessaApiModulo(ConfiguraAcesso);
            string text = "";

            var info = api.TestaConexao(ConfiguraAcesso.ApiUrl);
            // A null result means the server data could not be obtained; otherwise the reported
            // directory, build and database address are shown.
            if (info != null)
            {
                text = $"Aplicação acessada: {info.diretorioAplicacao} - {info.versaoBuildAplicacao} @ {info.bancoDados.endereco}";
            }
            else
            {
                text = "Impossível obter dados de conexão do servidor";
            }

            Cursor.Current = Cursors.Default;
            MessageBox.Show(text, "Testando dados de conexão ao servidor", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void buttonVerifyPrinter_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            ConfiguraAcesso.ApiUrl = edtUrl.Text;
            ConfiguraAcesso.Login = edtLogin.Text;
            ConfiguraAcesso.Senha = CriptografaModulo.Criptografa(edtSenha.Text);
            Cursor.Current = Cursors.Default;

            GerImpressoraModulo gerImpressoraModulo = new GerImpressoraModulo(ConfiguraAcesso);
            List<GerImpressoraConfigAppRomaneioModel> lista = gerImpressoraModulo.ObterImpressoras(ConfiguraAcesso, null);
            // A null or empty list clears the grid.
            if ( lista != null && lista.Count > 0){
                PreencheRowsTabela(lista, gerImpressoraModulo);
            }
            else
            {
                this.ImpressorasTable.Rows.Clear();
            }

        }

        /// <summary>
        /// Values in each row array must follow the grid's column order: Cadastrada,
        /// TestarImpressao, Empresa, Revenda, Impressora, type, description, IP, last access.
        /// </summary>
        private void PreencheRowsTabela(List<GerImpressoraConfigAppRomaneioModel> lista, GerImpressoraModulo gerImpressoraModulo)
        {
            ImpressorasTable.Rows.Clear();
            foreach (GerImpressoraConfigAppRomaneioModel item in lista)
            {
                // The assignment sets item.Cadastrada to whether the item's IP equals IpAPP and
                // puts that same bool in the checkbox cell, so the tick shows ownership by this
                // IP. The type code is shown as a description, and btnGravarClick maps it back
                // with ObterValorTipoImpressora.
                object[] arrayObject = { item.Cadastrada = (IpAPP == item.IpAplicativo), item.TestarImpressao ,item.Empresa, item.Revenda, item.Impressora, gerImpressoraModulo.ObterDescricaoTipoImpressora(item.TipoImpressora), item.DesImpressora, item.IpAplicativo, item.UltimoAcesso };
                ImpressorasTable.Rows.Add(arrayObject);
            }
        }

        private void ImpressorasTable_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 1 is the TestarImpressao button column; RowIndex -1 is the header row.
            if (e.RowIndex >= 0 && e.ColumnIndex == 1)
            {
                // Cells 2, 3 and 4 of the current row are Empresa, Revenda and Impressora; the
                // current text box values are combined with them and the returned text is shown.
                MessageBox.Show(PecRomaneioModulo.ConfiguracaoImpressora(new ConfiguraAcessoModel() { ApiUrl = edtUrl.Text, Empresa = System.Convert.ToInt32(ImpressorasTable?.CurrentRow?.Cells[2].Value.ToString()), Revenda = System.Convert.ToInt32(ImpressorasTable?.CurrentRow?.Cells[3].Value.ToString()), Login = edtLogin.Text, Impressora = System.Convert.ToInt32(ImpressorasTable?.CurrentRow?.Cells[4].Value.ToString()), Senha = CriptografaModulo.Criptografa(edtSenha.Text) }, false));
            }
        }
    }
}
