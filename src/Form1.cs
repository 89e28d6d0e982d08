/*
 * Tests 256 UDP channels at once from one window. The constructor builds a check box, send box,
 * receive box and length label for each channel across eight tabs. The send button packs every
 * checked channel into one 8448-byte datagram for the client address. A background thread, started
 * by the server button, listens on a loopback port and unpacks datagrams of the same layout into
 * the receive boxes. Each channel takes 33 bytes at offset channel×33: a flag byte, then up to 32
 * bytes of UTF-8 text. The listener's client, endpoint, flag and thread are static fields shared
 * by the UI thread and that receive thread.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;


/// <summary>
/// Declares a packed 2+2+33 layout (2-byte id, 2-byte len, 33-byte Data); Pack = 1 keeps the fields
/// with no padding, so Marshal.SizeOf gives 37.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
struct send_data
{
    public short id;
    public short len;
    //指定定长数组
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 33)]
    public byte[] Data;
};

namespace WindowsFormsApp1
{
    public partial class Form1 : Form
    {
        //接收数据用的UdpClient
        static UdpClient udpcRecv = null;
        /// <summary>
        /// Receive takes this endpoint by ref and replaces it with the sender's address, so after
        /// the first datagram it no longer holds the loopback bind address.
        /// </summary>
        static IPEndPoint localIpep;        //本机IP上进行侦听
        /// <summary>
        /// Set by the UI thread before the receive thread starts and cleared when listening stops;
        /// the receive loop tests it before every Receive, and the server button uses it to choose
        /// between starting and stopping.
        /// </summary>
        static bool IsUdpRecvStart = false;//判断侦听是否开启
        static Thread thrRecv;

        public Form1()
        {
            InitializeComponent();
            // Turning the check off lets ReceiveMessage write to the receive boxes, length labels
            // and status box directly from its own thread.
            Control.CheckForIllegalCrossThreadCalls = false;//场景switch中访问另一个线程
            // Must follow InitializeComponent, because the new tab pages attach to tabControl1,
            // which is created there.
            add_show();//动态添加控件
        }
        //动态添加控件
        private void add_show()
        {
            // Each of the eight pages holds 32 channels in 16 rows: row j+1 shows channel i*32+j
            // in columns 0–3 and channel i*32+j+16 in columns 4–7, so for page 2 and j = 5 that is
            // channels 69 and 85 in row 6.
            int i = 0;
            //tabpage 动态创建
            for (i = 0; i < 8; i++)//32*8=256
            {
                this.tabPage[i] = new System.Windows.Forms.TabPage();
                // The tab title counts from 1 (page 0 reads "1-32路") while channel numbers and
                // array indices count from 0.
                this.tabPage[i].Text = ((i * 32) + 1).ToString() + "-" + (((i + 1) * 32)).ToString() + "路";
                this.tabPage[i].Visible = true;
                this.tabPage[i].Name = "tabpage_" + i.ToString();
                this.tabPage[i].Parent = tabControl1;
                this.tabPage[i].Location = new System.Drawing.Point(0, 0);
                this.tabPage[i].Size = new System.Drawing.Size(1270, 867);

                this.tableLayoutPanel[i] = new System.Windows.Forms.TableLayoutPanel();
                this.tableLayoutPanel[i].Parent = tabPage[i];
                this.tableLayoutPanel[i].Name = "table_" + i.ToString();
                this.tableLayoutPanel[i].Location = new System.Drawing.Point(0, 0);
                this.tableLayoutPanel[i].Size = new System.Drawing.Size(1270, 867);
                // One header row plus 16 data rows; each style added below is a 5.8% height.
                this.tableLayoutPanel[i].RowCount = 17;
                this.tableLayoutPanel[i].RowStyles.Clear();
                for (int j = 0; j < 8; j++)
                {
                    // The eight header labels are created anew for every page, so the shared array
                    // ends up holding only the last page's headers.
                    this.handerlabel[j] = new System.Windows.Forms.Label();
                    this.handerlabel[j].Name = "handerlabel_" + j.ToString();
                    this.handerlabel[j].Text = s_handerText[j];
                    // Only the column-3 header gets the narrower width of 110, matching the length
                    // labels beneath it.
                    if (j == 3)
                    {
                        this.handerlabel[j].Width = 110;
                    }
                    else
                    {
                        this.handerlabel[j].Width = 160;
                    }
                    tableLayoutPanel[i].CellBorderStyle = TableLayoutPanelCellBorderStyle.OutsetPartial;//设置表格显示的样式
                    tableLayoutPanel[i].RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 5.8f));
                    tableLayoutPanel[i].Controls.Add(this.handerlabel[j], j, 0);
                }
                for (int j = 0; j < 16; j++)
                {
                    //CheckBox动态添加
                    int count_j = i * 32 + j;
                    this.checbox[count_j] = new System.Windows.Forms.CheckBox();
                    this.checbox[count_j].Name = "checbox_" + count_j.ToString();
                    this.checbox[count_j].Text = "第" + count_j.ToString() + "通道";
                    this.checbox[count_j].Width = 110;
                    tableLayoutPanel[i].CellBorderStyle = TableLayoutPanelCellBorderStyle.OutsetPartial;//设置表格显示的样式
                    tableLayoutPanel[i].RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 5.8f));
                    tableLayoutPanel[i].Controls.Add(this.checbox[count_j], 0, j + 1);

                    int count_j1 = i * 32 + (j + 16);
                    this.checbox[count_j1] = new System.Windows.Forms.CheckBox();
                    this.checbox[count_j1].Name = "checbox_" + count_j1.ToString();
                    this.checbox[count_j1].Text = "第" + count_j1.ToString() + "通道";
                    this.checbox[count_j1].Width = 110;
                    tableLayoutPanel[i].Controls.Add(this.checbox[count_j1], 4, j + 1);

                    //发送文本框动态添加
                    this.sendtext[count_j] = new System.Windows.Forms.TextBox();
                    this.sendtext[count_j].Name = "sendtext_" + count_j.ToString();
                    this.sendtext[count_j].Width = 160;
                    tableLayoutPanel[i].Controls.Add(this.sendtext[count_j], 1, j + 1);

                    this.sendtext[count_j1] = new System.Windows.Forms.TextBox();
                    this.sendtext[count_j1].Name = "sendtext_" + count_j1.ToString();
                    this.sendtext[count_j1].Width = 160;
                    tableLayoutPanel[i].Controls.Add(this.sendtext[count_j1], 5, j + 1);
                    //接收文本框动态添加
                    this.recvtext[count_j] = new System.Windows.Forms.TextBox();
                    this.recvtext[count_j].Name = "recvtext_" + count_j.ToString();
                    this.recvtext[count_j].Width = 160;
                    tableLayoutPanel[i].Controls.Add(this.recvtext[count_j], 2, j + 1);

                    this.recvtext[count_j1] = new System.Windows.Forms.TextBox();
                    this.recvtext[count_j1].Name = "recvtext_" + count_j1.ToString();
                    this.recvtext[count_j1].Width = 160;
                    tableLayoutPanel[i].Controls.Add(this.recvtext[count_j1], 6, j + 1);
                    //接收/长度动态添加
                    this.lenlablel[count_j] = new System.Windows.Forms.Label();
                    this.lenlablel[count_j].Name = "lenlablel_" + count_j.ToString();
                    this.lenlablel[count_j].Width = 110;
                    // The send handler replaces this text with the sent byte count, and the
                    // receiver sets what follows the first "/" to the received byte count.
                    this.lenlablel[count_j].Text = "0/0";//0个字节 /0路
                    this.lenlablel[count_j].Font = new System.Drawing.Font("隶书", 10F, System.Drawing.FontStyle.Bold);
                    tableLayoutPanel[i].Controls.Add(this.lenlablel[count_j], 3, j + 1);

                    this.lenlablel[count_j1] = new System.Windows.Forms.Label();
                    this.lenlablel[count_j1].Name = "lenlablel_" + count_j1.ToString();
                    this.lenlablel[count_j1].Width = 110;
                    this.lenlablel[count_j1].Text = "0/0";//0个字节 /0路
                    this.lenlablel[count_j1].Font = new System.Drawing.Font("隶书", 10F, System.Drawing.FontStyle.Bold);
                    tableLayoutPanel[i].Controls.Add(this.lenlablel[count_j1], 7, j + 1);
                }

            }
        }
        //全选操作
        private void allcheckBox_CheckedChanged(object sender, EventArgs e)
        {
            int i = 0;
            // Each of the 256 check boxes is set to match the select-all box, so changing it
            // overrides any single choices made before.
            for (i = 0; i < 256; i++)
            {
                if (allcheckBox.Checked)
                {
                    checbox[i].Checked = true;

                }
                else if (allcheckBox.Checked == false)
                {
                    checbox[i].Checked = false;
                }
            }
        }

        private void allbutton_Click(object sender, EventArgs e)
        {
            int i = 0;
            for (i = 0; i < 256; i++)
            {
                // Only checked channels get the common text; its byte length is not checked here,
                // so a text over 32 UTF-8 bytes is reported and skipped only when sending.
                if (checbox[i].Checked)
                {
                    sendtext[i].Text = alltextbox.Text;
                }
            }
        }

        /// <summary>
        /// Clears the send and receive boxes, check boxes, common text and status; the length
        /// labels keep their last values.
        /// </summary>
        private void reset_button_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < 256; i++)
            {
                sendtext[i].Text = "";
                checbox[i].Checked = false;
                recvtext[i].Text = "";
                // When the select-all box was checked, this raises its CheckedChanged on the first
                // pass, which unchecks all 256 boxes at once; later passes change nothing.
                allcheckBox.Checked = false;
                alltextbox.Text = "";
                statusTextBox.Text = "";
            }
        }
        private void server_button_Click(object sender, EventArgs e)
        {
            // An empty port is caught here; other bad entries are caught by the try below.
            if (server_port_textBox.Text == "")
            {
                statusTextBox.Text += "您忘记输入端口号或者端口号被占用，请输入或更换端口号。\n";
            }
            else
            {
                // A click while listening stops the listener: the thread is aborted, the client
                // closed, and the thread joined before the flag is cleared, so the next click
                // starts a fresh listener.
                if (IsUdpRecvStart)
                {
                    thrRecv.Abort();
                    udpcRecv.Close();
                    thrRecv.Join();
                    IsUdpRecvStart = false;
                    statusTextBox.Text += "==>监听关闭\n";
                }
                else
                {
                    if (!IsUdpRecvStart)
                    {

                        // Binds only to loopback, so only datagrams sent from this machine reach
                        // the listener. A port that is not a number or is in use is reported.
                        try
                        {
                            // A port outside 0–65535 makes the IPEndPoint constructor throw and
                            // lands in the same message.
                            localIpep = new IPEndPoint(IPAddress.Parse("127.0.0.1"), int.Parse(server_port_textBox.Text));//服务器端口
                            udpcRecv = new UdpClient(localIpep);
                        }
                        catch (Exception)
                        {
                            statusTextBox.Text += "您忘记输入端口号或者端口号被占用，请输入或更换端口号。\n";
                            return;
                        }
                        thrRecv = new Thread(new ParameterizedThreadStart(ReceiveMessage));
                        // The flag is set before Start so the new thread's while test passes on
                        // its first check.
                        IsUdpRecvStart = true;
                        thrRecv.Start();
                        statusTextBox.Text += "==>监听成功\n";
                    }
                }
            }
        }

        /// <summary>
        /// Returns the last IPv4 address the host name resolves to, or an empty string when there
        /// is none, because each IPv4 match overwrites the one before.
        /// </summary>
        public string GetLocalIp()
        {
            //获取服务器ip地址
            string IP = string.Empty;
            IPHostEntry ipEntry = Dns.GetHostEntry(Dns.GetHostName());
            foreach (IPAddress ipAddr in ipEntry.AddressList)
            {
                if (ipAddr.AddressFamily == AddressFamily.InterNetwork)
                {
                    IP = ipAddr.ToString();
                }
            }
            return IP;

        }
        /// <summary>
        /// Counts the nonzero bytes among the first 32 of the array, which must hold at least 32;
        /// for "abc" padded with zeros the result is 3, and "中" (three UTF-8 bytes) also gives 3.
        /// Zero bytes inside the text are not counted.
        /// </summary>
        private int byte_Num(byte[] bytes)
        {
            int num = 0;
            for (int i = 0; i < 32; i++)
            {
                if (bytes[i] != 0)
                {
                    num += 1;
                }
            }
            return num;
        }

        private void ReceiveMessage(object obj)
        {
            while (IsUdpRecvStart)
            {
                try
                {
                    // The fixed packet is 256 channels × 33 bytes = 8448: one flag byte followed
                    // by 32 data bytes per channel. Receive returns an array sized to the
                    // datagram; a shorter one is padded to 8448 with zeros.
                    byte[] bArrMsgRecv = udpcRecv.Receive(ref localIpep);
                    Array.Resize(ref bArrMsgRecv, Math.Max(bArrMsgRecv.Length, 8448));
                    for (int i = 0; i < 256; i++)
                    {
                        // Channel i starts at offset i*33; channels past the end of a short
                        // datagram read as flag 0.
                        byte[] b_chunks = bArrMsgRecv.Skip(i * 33).Take(33).ToArray();
                        // Only a nonzero flag updates the channel; channels with flag 0 keep their
                        // previous text and count.
                        if (b_chunks[0] > 0)//校验位
                        {
                            // All 32 bytes are decoded, so text shorter than 32 bytes comes out
                            // with trailing '\0' characters.
                            string recvStr = Encoding.UTF8.GetString(b_chunks.Skip(1).Take(32).ToArray());
                            recvtext[i].Text = recvStr;

                            //对接收长度动态统计
                            int byte_len = byte_Num(b_chunks.Skip(1).Take(32).ToArray());
                            // Keeps what precedes the first "/" and replaces the rest: the initial
                            // "0/0" with 3 received bytes becomes "0/3Byte", and after a send has
                            // set "5Byte" (no "/"), the whole text is kept and the result is
                            // "5Byte/3Byte".
                            lenlablel[i].Text = lenlablel[i].Text.Split('/')[0] + "/" + byte_len.ToString() + "Byte";
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Returning ends the thread while the flag stays true, so the next server
                    // button click takes the stop branch; closing udpcRecv during a stop also
                    // makes the blocked Receive throw and arrive here.
                    statusTextBox.Text += "==>错误：" + ex.Message + "\n";
                    return;
                }
            }
        }

        /// <summary>
        /// Each click sends a single datagram of 8448 bytes, even when no channel is checked.
        /// </summary>
        private void send_button_Click(object sender, EventArgs e)
        {
            int client_len = client_ip_textBox.Text.Length;
            int client_len1 = client_port_textBox.Text.Length;
            if (client_len == 0 || client_len1 == 0)
            {
                statusTextBox.Text += "!!=> 请输入目标IP与端口号。\n";
            }
            else
            {
                // Starts all zero, so every channel's flag and data stay 0 unless a checked, short
                // enough text fills them.
                byte[] sendData = new byte[8448];
                Socket Sender = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                EndPoint RemotePoint;
                try
                {
                    // A bad IP, a non-numeric port or one outside 0–65535 throws here; the socket
                    // is closed and the same message as for an empty field is shown.
                    RemotePoint = new IPEndPoint(IPAddress.Parse(client_ip_textBox.Text), int.Parse(client_port_textBox.Text));
                }
                catch (Exception)
                {
                    Sender.Close();
                    statusTextBox.Text += "!!=> 请输入目标IP与端口号。\n";
                    return;
                }
                for (int i = 0; i < 256; i++)
                {

                    // A text over 32 UTF-8 bytes is reported and its flag stays 0 even when
                    // checked, so the receiver ignores that channel; 11 Chinese characters (33
                    // bytes) already exceed the limit.
                    if (Encoding.UTF8.GetBytes(sendtext[i].Text).Length > 32)
                    {
                        statusTextBox.Text += "!!==> 第" + i.ToString() + "通道发送的数据超过了33 Byte！\r\n";
                    }
                    else
                    {
                        if (checbox[i].Checked)
                        {
                            // For channel 2 the flag goes to byte 66 and the text to bytes 67–98.
                            sendData[i * 33] = 1;
                            byte[] s = System.Text.Encoding.UTF8.GetBytes(sendtext[i].Text);

                            // The length is at most 32 here, so the copy ends inside the channel's
                            // 32-byte slot.
                            System.Buffer.BlockCopy(s, 0, sendData, 1 + i * 33, s.Length);
                            // This replaces the whole label, dropping any received count after "/"
                            // until the next datagram for that channel arrives.
                            lenlablel[i].Text = s.Length.ToString() + "Byte";
                        }
                        else
                        {
                            sendData[i * 33] = 0;
                        }
                    }

                }
                Sender.SendTo(sendData, RemotePoint);
                Sender.Close();
            }
        }
        /// <summary>
        /// Allocates unmanaged memory the size of the marshaled type, marshals the struct into it,
        /// copies those bytes out and frees the block; for send_data the result is 37 bytes in
        /// field order id, len, Data.
        /// </summary>
        public static byte[] StructToBytes(Object data, Type _type) //结构体转为byte方法
        {
            int length = Marshal.SizeOf(_type); //计算结构体大小
            byte[] _byte = new byte[length];
            IntPtr zptr = Marshal.AllocHGlobal(length);//分配结构体大小的内存空间
            //将结构体拷到分配好的内存空间
            Marshal.StructureToPtr(data, zptr, true);
            //从内存空间拷到byte数组
            Marshal.Copy(zptr, _byte, 0, length);
            //释放内存空间
            Marshal.FreeHGlobal(zptr);

            return _byte;
        }

        public static T BytesToStruct<T>(byte[] bytes) where T : struct
        {
            T result = new T();

            // An array shorter than the marshaled size yields the default struct instead of an
            // exception; bytes past that size are ignored, so a 40-byte array for send_data reads
            // only its first 37.
            if (Marshal.SizeOf<T>(result) > bytes.Length)
                return default(T);

            IntPtr structPtr = Marshal.AllocHGlobal(Marshal.SizeOf<T>(result));
            Marshal.Copy(bytes, 0, structPtr, Marshal.SizeOf<T>(result));
            object obj = Marshal.PtrToStructure(structPtr, result.GetType());
            Marshal.FreeHGlobal(structPtr);
            return (T)obj;
        }
    }
}


namespace WindowsFormsApp1.Properties {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The ResourceManager is created on first access and reused afterwards; its base
                // name must match the embedded resource name.
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("WindowsFormsApp1.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
    }
}


namespace WindowsFormsApp1.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the single instance so that Default can be shared across threads.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
    }
}
