namespace ImprimeRomaneio {
    partial class FormPrincipal {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPrincipal));
            this.edtContato = new System.Windows.Forms.TextBox();
            this.btnGerarArquivosRomaneio = new System.Windows.Forms.Button();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnReconfigura = new System.Windows.Forms.Button();
            this.tmrInit = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelRomaneio = new System.Windows.Forms.Label();
            this.textBoxRomaneio = new System.Windows.Forms.TextBox();
            this.labelContato = new System.Windows.Forms.Label();
            this.buttonImprimeManual = new System.Windows.Forms.Button();
            this.textBoxContato = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.edtRomaneio = new System.Windows.Forms.TextBox();
            this.ImpressorasTable = new System.Windows.Forms.DataGridView();
            this.Empresa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Revenda = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Impressora = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TipoDeImpressora = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Descricao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IpAplicativo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UltimoAcesso = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RomaneiosImpressos = new System.Windows.Forms.DataGridView();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EmpresaTable = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RevendaTable = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ImpressoraTable = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Contato = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Romaneio = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Direcao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataHora = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TimerRows = new System.Windows.Forms.Timer(this.components);
            this.TituloTabela1 = new System.Windows.Forms.Label();
            this.TituloTabela2 = new System.Windows.Forms.Label();
            this.dataInicial = new System.Windows.Forms.DateTimePicker();
            this.dataFinal = new System.Windows.Forms.DateTimePicker();
            this.ProcurarRomaneiosImpressos = new System.Windows.Forms.Button();
            this.labelDataFinal = new System.Windows.Forms.Label();
            this.labelDataInicial = new System.Windows.Forms.Label();
            this.intervaloImpressao = new System.Windows.Forms.TextBox();
            this.buttonGravarTempoRequisicao = new System.Windows.Forms.Button();
            this.labelTempoRequisicao = new System.Windows.Forms.Label();
            this.labelTempo = new System.Windows.Forms.Label();
            this.buscarRomaneiosParaImprimir = new System.Windows.Forms.Button();
            this.mensagemAvisoRomaneio = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.textHistory = new System.Windows.Forms.RichTextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ImpressorasTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RomaneiosImpressos)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // edtContato
            // 
            this.edtContato.Location = new System.Drawing.Point(63, 7);
            this.edtContato.Name = "edtContato";
            this.edtContato.Size = new System.Drawing.Size(108, 20);
            this.edtContato.TabIndex = 0;
            // 
            // btnGerarArquivosRomaneio
            // 
            this.btnGerarArquivosRomaneio.Location = new System.Drawing.Point(7, 71);
            this.btnGerarArquivosRomaneio.Name = "btnGerarArquivosRomaneio";
            this.btnGerarArquivosRomaneio.Size = new System.Drawing.Size(164, 23);
            this.btnGerarArquivosRomaneio.TabIndex = 4;
            this.btnGerarArquivosRomaneio.Text = "Imprimir romaneio manual";
            this.btnGerarArquivosRomaneio.UseVisualStyleBackColor = true;
            this.btnGerarArquivosRomaneio.Click += new System.EventHandler(this.BtnGerarArquivosRomaneio_Click);
            // 
            // richTextBox1
            // 
            this.richTextBox1.Location = new System.Drawing.Point(27, 116);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(478, 54);
            this.richTextBox1.TabIndex = 2;
            this.richTextBox1.Text = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Contato";
            // 
            // btnReconfigura
            // 
            this.btnReconfigura.Location = new System.Drawing.Point(800, 319);
            this.btnReconfigura.Name = "btnReconfigura";
            this.btnReconfigura.Size = new System.Drawing.Size(182, 23);
            this.btnReconfigura.TabIndex = 7;
            this.btnReconfigura.Text = "Redefinir configuração";
            this.btnReconfigura.UseVisualStyleBackColor = true;
            this.btnReconfigura.Click += new System.EventHandler(this.btnReconfigura_Click);
            // 
            // tmrInit
            // 
            this.tmrInit.Tick += new System.EventHandler(this.tmrInit_Tick);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.edtRomaneio);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.btnGerarArquivosRomaneio);
            this.panel1.Controls.Add(this.edtContato);
            this.panel1.Location = new System.Drawing.Point(800, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(182, 112);
            this.panel1.TabIndex = 10;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.labelRomaneio);
            this.panel2.Controls.Add(this.textBoxRomaneio);
            this.panel2.Controls.Add(this.labelContato);
            this.panel2.Controls.Add(this.buttonImprimeManual);
            this.panel2.Controls.Add(this.textBoxContato);
            this.panel2.Location = new System.Drawing.Point(-2, -2);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(182, 112);
            this.panel2.TabIndex = 11;
            // 
            // labelRomaneio
            // 
            this.labelRomaneio.AutoSize = true;
            this.labelRomaneio.Location = new System.Drawing.Point(4, 36);
            this.labelRomaneio.Name = "labelRomaneio";
            this.labelRomaneio.Size = new System.Drawing.Size(55, 13);
            this.labelRomaneio.TabIndex = 6;
            this.labelRomaneio.Text = "Romaneio";
            // 
            // textBoxRomaneio
            // 
            this.textBoxRomaneio.Location = new System.Drawing.Point(63, 33);
            this.textBoxRomaneio.Name = "textBoxRomaneio";
            this.textBoxRomaneio.Size = new System.Drawing.Size(108, 20);
            this.textBoxRomaneio.TabIndex = 1;
            // 
            // labelContato
            // 
            this.labelContato.AutoSize = true;
            this.labelContato.Location = new System.Drawing.Point(4, 10);
            this.labelContato.Name = "labelContato";
            this.labelContato.Size = new System.Drawing.Size(44, 13);
            this.labelContato.TabIndex = 3;
            this.labelContato.Text = "Contato";
            // 
            // buttonImprimeManual
            // 
            this.buttonImprimeManual.Location = new System.Drawing.Point(7, 71);
            this.buttonImprimeManual.Name = "buttonImprimeManual";
            this.buttonImprimeManual.Size = new System.Drawing.Size(164, 23);
            this.buttonImprimeManual.TabIndex = 4;
            this.buttonImprimeManual.Text = "Imprimir romaneio manual";
            this.buttonImprimeManual.UseVisualStyleBackColor = true;
            this.buttonImprimeManual.Click += new System.EventHandler(this.BtnGerarArquivosRomaneio_Click);
            // 
            // textBoxContato
            // 
            this.textBoxContato.Location = new System.Drawing.Point(63, 7);
            this.textBoxContato.Name = "textBoxContato";
            this.textBoxContato.Size = new System.Drawing.Size(108, 20);
            this.textBoxContato.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Romaneio";
            // 
            // edtRomaneio
            // 
            this.edtRomaneio.Location = new System.Drawing.Point(63, 33);
            this.edtRomaneio.Name = "edtRomaneio";
            this.edtRomaneio.Size = new System.Drawing.Size(108, 20);
            this.edtRomaneio.TabIndex = 1;
            // 
            // ImpressorasTable
            // 
            this.ImpressorasTable.AllowUserToAddRows = false;
            this.ImpressorasTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ImpressorasTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Empresa,
            this.Revenda,
            this.Impressora,
            this.TipoDeImpressora,
            this.Descricao,
            this.IpAplicativo,
            this.UltimoAcesso});
            this.ImpressorasTable.Location = new System.Drawing.Point(12, 33);
            this.ImpressorasTable.MultiSelect = false;
            this.ImpressorasTable.Name = "ImpressorasTable";
            this.ImpressorasTable.RowHeadersVisible = false;
            this.ImpressorasTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ImpressorasTable.Size = new System.Drawing.Size(771, 137);
            this.ImpressorasTable.TabIndex = 14;
            // 
            // Empresa
            // 
            this.Empresa.HeaderText = "Empresa";
            this.Empresa.Name = "Empresa";
            this.Empresa.Width = 80;
            // 
            // Revenda
            // 
            this.Revenda.HeaderText = "Revenda";
            this.Revenda.Name = "Revenda";
            this.Revenda.Width = 80;
            // 
            // Impressora
            // 
            this.Impressora.HeaderText = "Impressora";
            this.Impressora.Name = "Impressora";
            this.Impressora.Width = 90;
            // 
            // TipoDeImpressora
            // 
            this.TipoDeImpressora.HeaderText = "Tipo de Impressora";
            this.TipoDeImpressora.Name = "TipoDeImpressora";
            // 
            // Descricao
            // 
            this.Descricao.HeaderText = "Descrição";
            this.Descricao.Name = "Descricao";
            this.Descricao.Width = 180;
            // 
            // IpAplicativo
            // 
            this.IpAplicativo.HeaderText = "IP Aplicativo";
            this.IpAplicativo.Name = "IpAplicativo";
            this.IpAplicativo.Width = 120;
            // 
            // UltimoAcesso
            // 
            this.UltimoAcesso.HeaderText = "Última Impressão";
            this.UltimoAcesso.Name = "UltimoAcesso";
            this.UltimoAcesso.Width = 120;
            // 
            // RomaneiosImpressos
            // 
            this.RomaneiosImpressos.AllowUserToAddRows = false;
            this.RomaneiosImpressos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.RomaneiosImpressos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Id,
            this.EmpresaTable,
            this.RevendaTable,
            this.ImpressoraTable,
            this.Contato,
            this.Romaneio,
            this.Direcao,
            this.DataHora});
            this.RomaneiosImpressos.Location = new System.Drawing.Point(12, 213);
            this.RomaneiosImpressos.Name = "RomaneiosImpressos";
            this.RomaneiosImpressos.MultiSelect = false;
            this.RomaneiosImpressos.RowHeadersVisible = false;
            this.RomaneiosImpressos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.RomaneiosImpressos.Size = new System.Drawing.Size(771, 166);
            this.RomaneiosImpressos.TabIndex = 15;
            this.RomaneiosImpressos.SelectionChanged += new System.EventHandler(BtnAlterarRomaneioSelecionado);
            // 
            // Id
            // 
            this.Id.DataPropertyName = "Id";
            this.Id.HeaderText = "Id";
            this.Id.Name = "Id";
            this.Id.Width = 60;
            // 
            // EmpresaTable
            // 
            this.EmpresaTable.DataPropertyName = "Empresa";
            this.EmpresaTable.HeaderText = "Empresa";
            this.EmpresaTable.Name = "EmpresaTable";
            this.EmpresaTable.Width = 80;
            // 
            // RevendaTable
            // 
            this.RevendaTable.DataPropertyName = "Revenda";
            this.RevendaTable.HeaderText = "Revenda";
            this.RevendaTable.Name = "RevendaTable";
            this.RevendaTable.Width = 80;
            // 
            // ImpressoraTable
            // 
            this.ImpressoraTable.DataPropertyName = "Impressora";
            this.ImpressoraTable.HeaderText = "Impressora";
            this.ImpressoraTable.Name = "ImpressoraTable";
            this.ImpressoraTable.Width = 90;
            // 
            // Contato
            // 
            this.Contato.DataPropertyName = "Contato";
            this.Contato.HeaderText = "Contato";
            this.Contato.Name = "Contato";
            this.Contato.Width = 110;
            // 
            // Romaneio
            // 
            this.Romaneio.DataPropertyName = "Romaneio";
            this.Romaneio.HeaderText = "Romaneio";
            this.Romaneio.Name = "Romaneio";
            this.Romaneio.Width = 110;
            // 
            // Direcao
            // 
            this.Direcao.DataPropertyName = "Direcao";
            this.Direcao.HeaderText = "Direção";
            this.Direcao.Name = "Direcao";
            this.Direcao.Width = 110;
            // 
            // DataHora
            // 
            this.DataHora.DataPropertyName = "DataHora";
            this.DataHora.HeaderText = "Data/Hora";
            this.DataHora.Name = "DataHora";
            this.DataHora.Width = 130;
            // 
            // TimerRows
            // 
            this.TimerRows.Enabled = true;
            this.TimerRows.Interval = 30000;
            this.TimerRows.Tick += new System.EventHandler(this.TimerRows_Tick);
            // 
            // TituloTabela1
            // 
            this.TituloTabela1.AutoSize = true;
            this.TituloTabela1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F);
            this.TituloTabela1.Location = new System.Drawing.Point(12, 9);
            this.TituloTabela1.Name = "TituloTabela1";
            this.TituloTabela1.Size = new System.Drawing.Size(213, 16);
            this.TituloTabela1.TabIndex = 16;
            this.TituloTabela1.Text = "Lista de Impressoras Cadastradas";
            // 
            // TituloTabela2
            // 
            this.TituloTabela2.AutoSize = true;
            this.TituloTabela2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F);
            this.TituloTabela2.Location = new System.Drawing.Point(12, 188);
            this.TituloTabela2.Name = "TituloTabela2";
            this.TituloTabela2.Size = new System.Drawing.Size(199, 16);
            this.TituloTabela2.TabIndex = 17;
            this.TituloTabela2.Text = "Histórico Romaneios Impressos";
            // 
            // dataInicial
            // 
            this.dataInicial.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dataInicial.Location = new System.Drawing.Point(349, 184);
            this.dataInicial.Name = "dataInicial";
            this.dataInicial.Size = new System.Drawing.Size(97, 20);
            this.dataInicial.TabIndex = 18;
            // 
            // dataFinal
            // 
            this.dataFinal.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dataFinal.Location = new System.Drawing.Point(540, 184);
            this.dataFinal.Name = "dataFinal";
            this.dataFinal.Size = new System.Drawing.Size(97, 20);
            this.dataFinal.TabIndex = 19;
            // 
            // ProcurarRomaneiosImpressos
            // 
            this.ProcurarRomaneiosImpressos.BackColor = System.Drawing.Color.LightGray;
            this.ProcurarRomaneiosImpressos.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ProcurarRomaneiosImpressos.Location = new System.Drawing.Point(654, 181);
            this.ProcurarRomaneiosImpressos.Name = "ProcurarRomaneiosImpressos";
            this.ProcurarRomaneiosImpressos.Size = new System.Drawing.Size(129, 23);
            this.ProcurarRomaneiosImpressos.TabIndex = 20;
            this.ProcurarRomaneiosImpressos.Text = "Procurar";
            this.ProcurarRomaneiosImpressos.UseVisualStyleBackColor = false;
            this.ProcurarRomaneiosImpressos.Click += new System.EventHandler(this.ProcurarRomaneiosImpressos_Click);
            // 
            // labelDataFinal
            // 
            this.labelDataFinal.AutoSize = true;
            this.labelDataFinal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F);
            this.labelDataFinal.Location = new System.Drawing.Point(465, 184);
            this.labelDataFinal.Name = "labelDataFinal";
            this.labelDataFinal.Size = new System.Drawing.Size(69, 15);
            this.labelDataFinal.TabIndex = 7;
            this.labelDataFinal.Text = "Data Final :";
            // 
            // labelDataInicial
            // 
            this.labelDataInicial.AutoSize = true;
            this.labelDataInicial.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F);
            this.labelDataInicial.Location = new System.Drawing.Point(269, 184);
            this.labelDataInicial.Name = "labelDataInicial";
            this.labelDataInicial.Size = new System.Drawing.Size(74, 15);
            this.labelDataInicial.TabIndex = 21;
            this.labelDataInicial.Text = "Data Inicial :";
            // 
            // intervaloImpressao
            // 
            this.intervaloImpressao.Location = new System.Drawing.Point(63, 43);
            this.intervaloImpressao.Name = "intervaloImpressao";
            this.intervaloImpressao.Size = new System.Drawing.Size(100, 20);
            this.intervaloImpressao.TabIndex = 13;
            // 
            // buttonGravarTempoRequisicao
            // 
            this.buttonGravarTempoRequisicao.Location = new System.Drawing.Point(7, 83);
            this.buttonGravarTempoRequisicao.Name = "buttonGravarTempoRequisicao";
            this.buttonGravarTempoRequisicao.Size = new System.Drawing.Size(164, 23);
            this.buttonGravarTempoRequisicao.TabIndex = 22;
            this.buttonGravarTempoRequisicao.Text = "Salvar Tempo Atualização";
            this.buttonGravarTempoRequisicao.UseVisualStyleBackColor = true;
            this.buttonGravarTempoRequisicao.Click += new System.EventHandler(this.ButtonGravarTempoRequisicao_Click);
            // 
            // labelTempoRequisicao
            // 
            this.labelTempoRequisicao.AutoSize = true;
            this.labelTempoRequisicao.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F);
            this.labelTempoRequisicao.Location = new System.Drawing.Point(10, 3);
            this.labelTempoRequisicao.Name = "labelTempoRequisicao";
            this.labelTempoRequisicao.Size = new System.Drawing.Size(161, 15);
            this.labelTempoRequisicao.TabIndex = 23;
            this.labelTempoRequisicao.Text = "Definir intervalo atualização:";
            // 
            // labelTempo
            // 
            this.labelTempo.AutoSize = true;
            this.labelTempo.Location = new System.Drawing.Point(9, 46);
            this.labelTempo.Name = "labelTempo";
            this.labelTempo.Size = new System.Drawing.Size(43, 13);
            this.labelTempo.TabIndex = 13;
            this.labelTempo.Text = "Tempo:";
            // 
            // buscarRomaneiosParaImprimir
            // 
            this.buscarRomaneiosParaImprimir.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buscarRomaneiosParaImprimir.Location = new System.Drawing.Point(800, 279);
            this.buscarRomaneiosParaImprimir.Name = "buscarRomaneiosParaImprimir";
            this.buscarRomaneiosParaImprimir.Size = new System.Drawing.Size(182, 23);
            this.buscarRomaneiosParaImprimir.TabIndex = 24;
            this.buscarRomaneiosParaImprimir.Text = "Buscar Romaneios para Imprimir";
            this.buscarRomaneiosParaImprimir.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buscarRomaneiosParaImprimir.UseVisualStyleBackColor = true;
            this.buscarRomaneiosParaImprimir.Click += new System.EventHandler(this.BuscarRomaneiosParaImprimir_Click);
            // 
            // mensagemAvisoRomaneio
            // 
            this.mensagemAvisoRomaneio.AutoSize = true;
            this.mensagemAvisoRomaneio.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F);
            this.mensagemAvisoRomaneio.Location = new System.Drawing.Point(789, 400);
            this.mensagemAvisoRomaneio.Name = "mensagemAvisoRomaneio";
            this.mensagemAvisoRomaneio.Size = new System.Drawing.Size(0, 15);
            this.mensagemAvisoRomaneio.TabIndex = 25;
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.label5);
            this.panel3.Controls.Add(this.labelTempoRequisicao);
            this.panel3.Controls.Add(this.intervaloImpressao);
            this.panel3.Controls.Add(this.labelTempo);
            this.panel3.Controls.Add(this.buttonGravarTempoRequisicao);
            this.panel3.Location = new System.Drawing.Point(800, 139);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(182, 121);
            this.panel3.TabIndex = 12;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F);
            this.label5.Location = new System.Drawing.Point(50, 18);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(69, 15);
            this.label5.TabIndex = 24;
            this.label5.Text = "(segundos)";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F);
            this.label6.Location = new System.Drawing.Point(12, 390);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(102, 16);
            this.label6.TabIndex = 26;
            this.label6.Text = "Descrição Logs";
            // 
            // textHistory
            // 
            this.textHistory.Location = new System.Drawing.Point(12, 409);
            this.textHistory.Name = "textHistory";
            this.textHistory.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
            this.textHistory.Size = new System.Drawing.Size(771, 104);
            this.textHistory.TabIndex = 9;
            this.textHistory.Text = "";
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.LightGray;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button2.Location = new System.Drawing.Point(654, 383);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(129, 23);
            this.button2.TabIndex = 27;
            this.button2.Text = "Limpar Logs";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.BtnLimparLogs);
            // 
            // FormPrincipal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1002, 525);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.mensagemAvisoRomaneio);
            this.Controls.Add(this.buscarRomaneiosParaImprimir);
            this.Controls.Add(this.labelDataInicial);
            this.Controls.Add(this.labelDataFinal);
            this.Controls.Add(this.ProcurarRomaneiosImpressos);
            this.Controls.Add(this.dataFinal);
            this.Controls.Add(this.dataInicial);
            this.Controls.Add(this.TituloTabela2);
            this.Controls.Add(this.TituloTabela1);
            this.Controls.Add(this.RomaneiosImpressos);
            this.Controls.Add(this.ImpressorasTable);
            this.Controls.Add(this.btnReconfigura);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.textHistory);
            this.Controls.Add(this.richTextBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormPrincipal";
            this.Text = "Impressão de Romaneio";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPrincipal_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ImpressorasTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RomaneiosImpressos)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


        private System.Windows.Forms.TextBox edtContato;
        private System.Windows.Forms.Button btnGerarArquivosRomaneio;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnReconfigura;
        private System.Windows.Forms.Timer tmrInit;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox edtRomaneio;
        private System.Windows.Forms.DataGridView ImpressorasTable;
        private System.Windows.Forms.DataGridView RomaneiosImpressos;
        private System.Windows.Forms.Timer TimerRows;
        private System.Windows.Forms.Label TituloTabela1;
        private System.Windows.Forms.Label TituloTabela2;
        private System.Windows.Forms.DateTimePicker dataInicial;
        private System.Windows.Forms.DateTimePicker dataFinal;
        private System.Windows.Forms.Button ProcurarRomaneiosImpressos;
        private System.Windows.Forms.Label labelDataFinal;
        private System.Windows.Forms.Label labelDataInicial;
        private System.Windows.Forms.TextBox intervaloImpressao;
        private System.Windows.Forms.Button buttonGravarTempoRequisicao;
        private System.Windows.Forms.Label labelTempoRequisicao;
        private System.Windows.Forms.Label labelTempo;
        private System.Windows.Forms.Button buscarRomaneiosParaImprimir;
        private System.Windows.Forms.Label mensagemAvisoRomaneio;
        private System.Windows.Forms.DataGridViewTextBoxColumn Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn EmpresaTable;
        private System.Windows.Forms.DataGridViewTextBoxColumn RevendaTable;
        private System.Windows.Forms.DataGridViewTextBoxColumn ImpressoraTable;
        private System.Windows.Forms.DataGridViewTextBoxColumn Contato;
        private System.Windows.Forms.DataGridViewTextBoxColumn Romaneio;
        private System.Windows.Forms.DataGridViewTextBoxColumn Direcao;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataHora;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label labelRomaneio;
        private System.Windows.Forms.TextBox textBoxRomaneio;
        private System.Windows.Forms.Label labelContato;
        private System.Windows.Forms.Button buttonImprimeManual;
        private System.Windows.Forms.TextBox textBoxContato;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.RichTextBox textHistory;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Empresa;
        private System.Windows.Forms.DataGridViewTextBoxColumn Revenda;
        private System.Windows.Forms.DataGridViewTextBoxColumn Impressora;
        private System.Windows.Forms.DataGridViewTextBoxColumn TipoDeImpressora;
        private System.Windows.Forms.DataGridViewTextBoxColumn Descricao;
        private System.Windows.Forms.DataGridViewTextBoxColumn IpAplicativo;
        private System.Windows.Forms.DataGridViewTextBoxColumn UltimoAcesso;
    }
}
