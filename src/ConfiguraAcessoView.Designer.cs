namespace ImprimeRomaneio
{
    partial class ConfiguraAcessoView
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfiguraAcessoView));
            this.edtUrl = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.edtLogin = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.edtSenha = new System.Windows.Forms.TextBox();
            this.btnGravar = new System.Windows.Forms.Button();
            this.btnTestar = new System.Windows.Forms.Button();
            this.buttonVerifyPrinter = new System.Windows.Forms.Button();
            this.ImpressorasTable = new System.Windows.Forms.DataGridView();
            this.Cadastrada = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.TestarImpressao = new System.Windows.Forms.DataGridViewButtonColumn();
            this.Empresa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Revenda = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Impressora = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TipoDeImpressora = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Descricao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IpAplicativo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UltimoAcesso = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.ImpressorasTable)).BeginInit();
            this.SuspendLayout();
            // 
            // edtUrl
            // 
            this.edtUrl.Location = new System.Drawing.Point(286, 23);
            this.edtUrl.Name = "edtUrl";
            this.edtUrl.Size = new System.Drawing.Size(492, 20);
            this.edtUrl.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(173, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "ip + path (API):";
            // 
            // edtLogin
            // 
            this.edtLogin.Location = new System.Drawing.Point(350, 61);
            this.edtLogin.Name = "edtLogin";
            this.edtLogin.Size = new System.Drawing.Size(168, 20);
            this.edtLogin.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(172, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(93, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Dados do usuário:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(283, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(33, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Login";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(552, 64);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(38, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Senha";
            // 
            // edtSenha
            // 
            this.edtSenha.Location = new System.Drawing.Point(610, 61);
            this.edtSenha.Name = "edtSenha";
            this.edtSenha.PasswordChar = '*';
            this.edtSenha.Size = new System.Drawing.Size(168, 20);
            this.edtSenha.TabIndex = 3;
            // 
            // btnGravar
            // 
            this.btnGravar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnGravar.Location = new System.Drawing.Point(555, 101);
            this.btnGravar.Name = "btnGravar";
            this.btnGravar.Size = new System.Drawing.Size(223, 23);
            this.btnGravar.TabIndex = 12;
            this.btnGravar.Text = "Cadastrar Aplicativo de Impressão";
            this.btnGravar.UseVisualStyleBackColor = true;
            this.btnGravar.Click += new System.EventHandler(this.btnGravarClick);
            // 
            // btnTestar
            // 
            this.btnTestar.Location = new System.Drawing.Point(175, 101);
            this.btnTestar.Name = "btnTestar";
            this.btnTestar.Size = new System.Drawing.Size(169, 23);
            this.btnTestar.TabIndex = 9;
            this.btnTestar.Text = "Testar Servidor";
            this.btnTestar.UseVisualStyleBackColor = true;
            this.btnTestar.Click += new System.EventHandler(this.btnTestar_Click);
            // 
            // buttonVerifyPrinter
            // 
            this.buttonVerifyPrinter.Location = new System.Drawing.Point(350, 101);
            this.buttonVerifyPrinter.Name = "buttonVerifyPrinter";
            this.buttonVerifyPrinter.Size = new System.Drawing.Size(199, 23);
            this.buttonVerifyPrinter.TabIndex = 10;
            this.buttonVerifyPrinter.Text = "Atualizar Lista de Impressoras";
            this.buttonVerifyPrinter.UseVisualStyleBackColor = true;
            this.buttonVerifyPrinter.Click += new System.EventHandler(this.buttonVerifyPrinter_Click);
            // 
            // ImpressorasTable
            // 
            this.ImpressorasTable.AllowUserToAddRows = false;
            this.ImpressorasTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ImpressorasTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Cadastrada,
            this.TestarImpressao,
            this.Empresa,
            this.Revenda,
            this.Impressora,
            this.TipoDeImpressora,
            this.Descricao,
            this.IpAplicativo,
            this.UltimoAcesso});
            this.ImpressorasTable.Location = new System.Drawing.Point(12, 156);
            this.ImpressorasTable.Name = "ImpressorasTable";
            this.ImpressorasTable.RowHeadersVisible = false;
            this.ImpressorasTable.Size = new System.Drawing.Size(934, 275);
            this.ImpressorasTable.TabIndex = 13;
            this.ImpressorasTable.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ImpressorasTable_CellClick);
            // 
            // Cadastrada
            // 
            this.Cadastrada.HeaderText = "Cadastrada";
            this.Cadastrada.Name = "Cadastrada";
            this.Cadastrada.Width = 70;
            // 
            // TestarImpressao
            // 
            this.TestarImpressao.DataPropertyName = "TestarImpressao";
            this.TestarImpressao.HeaderText = "Testar Impressão";
            this.TestarImpressao.Name = "TestarImpressao";
            this.TestarImpressao.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.TestarImpressao.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.TestarImpressao.Text = "Testar";
            this.TestarImpressao.UseColumnTextForButtonValue = true;
            this.TestarImpressao.Width = 90;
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
            this.TipoDeImpressora.Width = 90;
            // 
            // Descricao
            // 
            this.Descricao.HeaderText = "Descrição";
            this.Descricao.Name = "Descricao";
            this.Descricao.Width = 170;
            // 
            // IpAplicativo
            // 
            this.IpAplicativo.HeaderText = "IP Aplicativo";
            this.IpAplicativo.Name = "IpAplicativo";
            this.IpAplicativo.Width = 130;
            // 
            // UltimoAcesso
            // 
            this.UltimoAcesso.HeaderText = "Última Impressão";
            this.UltimoAcesso.Name = "UltimoAcesso";
            this.UltimoAcesso.Width = 130;
            // 
            // ConfiguraAcessoView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(965, 452);
            this.Controls.Add(this.ImpressorasTable);
            this.Controls.Add(this.buttonVerifyPrinter);
            this.Controls.Add(this.btnTestar);
            this.Controls.Add(this.btnGravar);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.edtSenha);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.edtLogin);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.edtUrl);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ConfiguraAcessoView";
            this.Text = "Configuração de Acesso";
            ((System.ComponentModel.ISupportInitialize)(this.ImpressorasTable)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.TextBox edtUrl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox edtLogin;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox edtSenha;
        private System.Windows.Forms.Button btnGravar;
        private System.Windows.Forms.Button btnTestar;
        private System.Windows.Forms.Button buttonVerifyPrinter;
        public System.Windows.Forms.DataGridView ImpressorasTable;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Cadastrada;
        private System.Windows.Forms.DataGridViewButtonColumn TestarImpressao;
        private System.Windows.Forms.DataGridViewTextBoxColumn Empresa;
        private System.Windows.Forms.DataGridViewTextBoxColumn Revenda;
        private System.Windows.Forms.DataGridViewTextBoxColumn Impressora;
        private System.Windows.Forms.DataGridViewTextBoxColumn TipoDeImpressora;
        private System.Windows.Forms.DataGridViewTextBoxColumn Descricao;
        private System.Windows.Forms.DataGridViewTextBoxColumn IpAplicativo;
        private System.Windows.Forms.DataGridViewTextBoxColumn UltimoAcesso;
    }
}
