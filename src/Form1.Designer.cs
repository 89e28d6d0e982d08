using Sunisoft.IrisSkin;

namespace WindowsFormsApp1
{
    partial class Form1
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                System.Windows.Forms.CreateParams handleParam = base.CreateParams;
                handleParam.ExStyle |= 0x02000000; // WS_EX_COMPOSITED 即双缓冲
                return handleParam;
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.client_ip_textBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.client_port_textBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.server_port_textBox = new System.Windows.Forms.TextBox();
            this.server_button = new System.Windows.Forms.Button();
            this.reset_button = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.send_button = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.allcheckBox = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.statusTextBox = new System.Windows.Forms.RichTextBox();
            this.alltextbox = new System.Windows.Forms.TextBox();
            this.allbutton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(1340, 80);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "IP地址：";
            // 
            // client_ip_textBox
            // 
            this.client_ip_textBox.Location = new System.Drawing.Point(1417, 75);
            this.client_ip_textBox.Name = "client_ip_textBox";
            this.client_ip_textBox.Size = new System.Drawing.Size(163, 21);
            this.client_ip_textBox.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(1343, 119);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 20);
            this.label2.TabIndex = 3;
            this.label2.Text = "端口号：";
            // 
            // client_port_textBox
            // 
            this.client_port_textBox.Location = new System.Drawing.Point(1417, 119);
            this.client_port_textBox.Name = "client_port_textBox";
            this.client_port_textBox.Size = new System.Drawing.Size(163, 21);
            this.client_port_textBox.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(1340, 35);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(69, 20);
            this.label3.TabIndex = 5;
            this.label3.Text = "客户端";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(1340, 189);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(69, 20);
            this.label4.TabIndex = 6;
            this.label4.Text = "服务端";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(1340, 240);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(89, 20);
            this.label5.TabIndex = 7;
            this.label5.Text = "端口号：";
            // 
            // server_port_textBox
            // 
            this.server_port_textBox.Location = new System.Drawing.Point(1417, 235);
            this.server_port_textBox.Name = "server_port_textBox";
            this.server_port_textBox.Size = new System.Drawing.Size(163, 21);
            this.server_port_textBox.TabIndex = 8;
            // 
            // server_button
            // 
            this.server_button.Location = new System.Drawing.Point(1417, 580);
            this.server_button.Name = "server_button";
            this.server_button.Size = new System.Drawing.Size(163, 51);
            this.server_button.TabIndex = 9;
            this.server_button.Text = "开启服务";
            this.server_button.UseVisualStyleBackColor = true;
            this.server_button.Click += new System.EventHandler(this.server_button_Click);
            // 
            // reset_button
            // 
            this.reset_button.Location = new System.Drawing.Point(1417, 662);
            this.reset_button.Name = "reset_button";
            this.reset_button.Size = new System.Drawing.Size(163, 45);
            this.reset_button.TabIndex = 10;
            this.reset_button.Text = "重置";
            this.reset_button.UseVisualStyleBackColor = true;
            this.reset_button.Click += new System.EventHandler(this.reset_button_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.Location = new System.Drawing.Point(1340, 324);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(69, 20);
            this.label6.TabIndex = 12;
            this.label6.Text = "状态：";
            // 
            // send_button
            // 
            this.send_button.Location = new System.Drawing.Point(1417, 739);
            this.send_button.Name = "send_button";
            this.send_button.Size = new System.Drawing.Size(163, 44);
            this.send_button.TabIndex = 13;
            this.send_button.Text = "发送";
            this.send_button.UseVisualStyleBackColor = true;
            this.send_button.Click += new System.EventHandler(this.send_button_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabControl1.Location = new System.Drawing.Point(27, 35);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1272, 867);
            this.tabControl1.TabIndex = 0;
            // 
            // allcheckBox
            // 
            this.allcheckBox.AutoSize = true;
            this.allcheckBox.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.allcheckBox.Location = new System.Drawing.Point(38, 12);
            this.allcheckBox.Name = "allcheckBox";
            this.allcheckBox.Size = new System.Drawing.Size(71, 24);
            this.allcheckBox.TabIndex = 14;
            this.allcheckBox.Text = "全选";
            this.allcheckBox.UseVisualStyleBackColor = true;
            this.allcheckBox.CheckedChanged += new System.EventHandler(this.allcheckBox_CheckedChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.Location = new System.Drawing.Point(152, 13);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(129, 20);
            this.label7.TabIndex = 15;
            this.label7.Text = "发送初始值：";
            // 
            // statusTextBox
            // 
            this.statusTextBox.Location = new System.Drawing.Point(1417, 342);
            this.statusTextBox.Name = "statusTextBox";
            this.statusTextBox.Size = new System.Drawing.Size(163, 183);
            this.statusTextBox.TabIndex = 11;
            this.statusTextBox.Text = "";
            // 
            // alltextbox
            // 
            this.alltextbox.Location = new System.Drawing.Point(244, 10);
            this.alltextbox.Margin = new System.Windows.Forms.Padding(2);
            this.alltextbox.Name = "alltextbox";
            this.alltextbox.Size = new System.Drawing.Size(130, 21);
            this.alltextbox.TabIndex = 16;
            // 
            // allbutton
            // 
            this.allbutton.Location = new System.Drawing.Point(387, 9);
            this.allbutton.Margin = new System.Windows.Forms.Padding(2);
            this.allbutton.Name = "allbutton";
            this.allbutton.Size = new System.Drawing.Size(76, 26);
            this.allbutton.TabIndex = 17;
            this.allbutton.Text = "确认";
            this.allbutton.UseVisualStyleBackColor = true;
            this.allbutton.Click += new System.EventHandler(this.allbutton_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1660, 959);
            this.Controls.Add(this.allbutton);
            this.Controls.Add(this.alltextbox);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.allcheckBox);
            this.Controls.Add(this.send_button);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.statusTextBox);
            this.Controls.Add(this.reset_button);
            this.Controls.Add(this.server_button);
            this.Controls.Add(this.server_port_textBox);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.client_port_textBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.client_ip_textBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "多通道256路网络测试";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private SkinEngine skinEngine1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox client_ip_textBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox client_port_textBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox server_port_textBox;
        private System.Windows.Forms.Button server_button;
        private System.Windows.Forms.Button reset_button;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button send_button;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.CheckBox allcheckBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.RichTextBox statusTextBox;
        private System.Windows.Forms.TextBox alltextbox;
        private System.Windows.Forms.Button allbutton;
        //网络通信相关
        private System.Windows.Forms.TabPage[] tabPage = new System.Windows.Forms.TabPage[8];
        private System.Windows.Forms.TableLayoutPanel[] tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel[8];
        private System.Windows.Forms.CheckBox[] checbox = new System.Windows.Forms.CheckBox[256];
        private System.Windows.Forms.Label[] handerlabel = new System.Windows.Forms.Label[8];
        private System.Windows.Forms.TextBox[] sendtext = new System.Windows.Forms.TextBox[256];
        private System.Windows.Forms.TextBox[] recvtext = new System.Windows.Forms.TextBox[256];
        private System.Windows.Forms.Label[] lenlablel = new System.Windows.Forms.Label[256];
        private string[] s_handerText = { "通道号", "发送数据", "接受数据", "数据长度", "通道号", "发送数据", "接受数据", "数据长度" };
    }
}
