/*
 * Drives a real Form1 through its controls with xUnit: each test opens the form, finds controls by
 * their Name across all nested containers, sets text and ticks, and presses buttons with
 * PerformClick. The network tests bind the form's listener to a free loopback port and point its
 * sender at that same port, so one form both sends and receives. The tests then poll until the
 * receive thread has written the boxes. Each listening test stops the listener in a finally block,
 * because a listener left running would keep its port and carry state into later tests. The last
 * two tests call the form's static byte conversion helpers and GetLocalIp directly.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using WindowsFormsApp1;
using Xunit;

// The listener's fields are static, so the tests must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Form1Tests
{
    /// <summary>
    /// Single throws when the name matches no control or more than one, so each lookup also checks
    /// that control names are unique across every tab.
    /// </summary>
    static T Find<T>(Form form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true).Single();
    }

    static void Click(Form form, string name)
    {
        Find<Button>(form, name).PerformClick();
    }

    /// <summary>
    /// Binding to port 0 makes the OS pick an unused port; the probe is disposed on return, so the
    /// port is free again for the form to bind.
    /// </summary>
    static int FreePort()
    {
        using (var probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            return ((IPEndPoint)probe.Client.LocalEndPoint).Port;
    }

    // The receive thread writes the boxes itself, so a plain sleep loop is enough.
    static bool WaitFor(Func<bool> condition)
    {
        // Polls at most 50 times with 100 ms sleeps, about five seconds, then checks once more so
        // the caller gets the final state.
        for (int i = 0; i < 50 && !condition(); i++)
            Thread.Sleep(100);
        return condition();
    }

    static Form1 Open()
    {
        var form = new Form1();
        // Every test that reads controls shows the form first; only the GetLocalIp test uses an
        // unshown form.
        form.Show();
        return form;
    }

    // Starts the listener on a free loopback port and points the sender at it.
    static int Listen(Form form)
    {
        int port = FreePort();
        Find<TextBox>(form, "server_port_textBox").Text = port.ToString();
        Find<TextBox>(form, "client_ip_textBox").Text = "127.0.0.1";
        Find<TextBox>(form, "client_port_textBox").Text = port.ToString();
        // The same button toggles listening, so calling this again later stops the listener.
        Click(form, "server_button");
        return port;
    }

    [Fact]
    public void Start_builds_eight_tabs_of_thirty_two_channels()
    {
        using (var form = Open())
        {
            var tabs = Find<TabControl>(form, "tabControl1").TabPages.Cast<TabPage>().Select(t => t.Text);
            // Tab labels count channels from one, while control names count from zero: the third
            // tab, labelled 65-96, is tabpage_2 and holds checbox_64 to checbox_95.
            Assert.Equal(new[] { "1-32路", "33-64路", "65-96路", "97-128路", "129-160路", "161-192路", "193-224路", "225-256路" }, tabs);

            var table = Find<TableLayoutPanel>(form, "table_2");
            Assert.Same(Find<TabPage>(form, "tabpage_2"), table.Parent);
            for (int c = 64; c < 96; c++)
                Assert.Same(table, Find<CheckBox>(form, "checbox_" + c).Parent);
            // Channels 69 and 85 are the 6th and 22nd boxes in this tab, and the test expects both
            // in row 6, in columns 0 and 4.
            Assert.Equal(new TableLayoutPanelCellPosition(0, 6), table.GetCellPosition(Find<CheckBox>(form, "checbox_69")));
            Assert.Equal(new TableLayoutPanelCellPosition(4, 6), table.GetCellPosition(Find<CheckBox>(form, "checbox_85")));
        }
    }

    [Fact]
    public void Select_all_fill_and_reset()
    {
        using (var form = Open())
        {
            Find<CheckBox>(form, "allcheckBox").Checked = true;
            Assert.All(Enumerable.Range(0, 256), c => Assert.True(Find<CheckBox>(form, "checbox_" + c).Checked));

            // Unticking channel 7 after select-all checks that the fill button writes only to
            // ticked channels, so sendtext_7 stays empty.
            Find<CheckBox>(form, "checbox_7").Checked = false;
            Find<TextBox>(form, "alltextbox").Text = "abc";
            Click(form, "allbutton");
            Assert.All(Enumerable.Range(0, 256), c => Assert.Equal(c == 7 ? "" : "abc", Find<TextBox>(form, "sendtext_" + c).Text));

            Find<TextBox>(form, "recvtext_3").Text = "x";
            Find<RichTextBox>(form, "statusTextBox").Text = "status";
            // Reset is expected to clear every send and receive box, every tick, the select-all
            // box, the fill text and the status box.
            Click(form, "reset_button");
            Assert.All(Enumerable.Range(0, 256), c =>
            {
                Assert.Equal("", Find<TextBox>(form, "sendtext_" + c).Text);
                Assert.Equal("", Find<TextBox>(form, "recvtext_" + c).Text);
                Assert.False(Find<CheckBox>(form, "checbox_" + c).Checked);
            });
            Assert.False(Find<CheckBox>(form, "allcheckBox").Checked);
            Assert.Equal("", Find<TextBox>(form, "alltextbox").Text);
            Assert.Equal("", Find<RichTextBox>(form, "statusTextBox").Text);
        }
    }

    [Fact]
    public void Listen_send_receive_and_stop_on_loopback()
    {
        using (var form = Open())
        {
            var status = Find<RichTextBox>(form, "statusTextBox");
            int port = Listen(form);
            try
            {
                Assert.Contains("==>监听成功", status.Text);
                Find<CheckBox>(form, "checbox_0").Checked = true;
                Find<TextBox>(form, "sendtext_0").Text = "hello";
                Find<CheckBox>(form, "checbox_69").Checked = true;
                Find<TextBox>(form, "sendtext_69").Text = "通道";
                // Channel 1 has text but no tick, so nothing is sent for it and recvtext_1 must
                // stay empty.
                Find<TextBox>(form, "sendtext_1").Text = "unticked";
                Click(form, "send_button");

                var recv69 = Find<TextBox>(form, "recvtext_69");
                // The received text can carry trailing NUL padding, so it is trimmed before
                // comparing.
                Assert.True(WaitFor(() => recv69.Text.TrimEnd('\0') == "通道"), recv69.Text);
                Assert.Equal("hello", Find<TextBox>(form, "recvtext_0").Text.TrimEnd('\0'));
                // The two CJK characters take 6 bytes in UTF-8, which is the count the test
                // expects in this channel's length label.
                Assert.Equal("6Byte/6Byte", Find<Label>(form, "lenlablel_69").Text);
                Assert.Equal("", Find<TextBox>(form, "recvtext_1").Text);
            }
            finally
            {
                Click(form, "server_button");
            }
            Assert.EndsWith("==>监听关闭\n", status.Text);
            // Binding a new client to the same port only succeeds if stopping the listener
            // released it.
            new UdpClient(new IPEndPoint(IPAddress.Loopback, port)).Close();
        }
    }

    [Fact]
    public void Error_paths_report_in_the_status_box()
    {
        using (var form = Open())
        {
            var status = Find<RichTextBox>(form, "statusTextBox");
            // No port has been entered yet, so the listener must report an error and must not
            // start.
            Click(form, "server_button");
            Assert.Contains("您忘记输入端口号", status.Text);
            Assert.DoesNotContain("监听成功", status.Text);

            Click(form, "send_button");
            Assert.Contains("!!=> 请输入目标IP与端口号。", status.Text);

            Find<TextBox>(form, "client_ip_textBox").Text = "127.0.0.x";
            Find<TextBox>(form, "client_port_textBox").Text = "1";
            status.Text = "";
            Click(form, "send_button");
            // Setting the status box to empty first lets the test check that an unparsable IP
            // produces exactly one error line.
            Assert.Equal("!!=> 请输入目标IP与端口号。\n", status.Text);

            Find<TextBox>(form, "server_port_textBox").Text = "abc";
            status.Text = "";
            Click(form, "server_button");
            Assert.Equal("您忘记输入端口号或者端口号被占用，请输入或更换端口号。\n", status.Text);

            int port = Listen(form);
            try
            {
                Find<CheckBox>(form, "checbox_0").Checked = true;
                Find<TextBox>(form, "sendtext_0").Text = "ok";
                Find<CheckBox>(form, "checbox_5").Checked = true;
                // These 11 CJK characters take 33 bytes in UTF-8, and the test expects the form to
                // report channel 5 and skip it while channel 0 still goes through.
                Find<TextBox>(form, "sendtext_5").Text = "一二三四五六七八九十一";
                Click(form, "send_button");
                Assert.Contains("!!==> 第5通道发送的数据超过了33 Byte！", status.Text);
                Assert.True(WaitFor(() => Find<TextBox>(form, "recvtext_0").Text.TrimEnd('\0') == "ok"), status.Text);
                Assert.Equal("", Find<TextBox>(form, "recvtext_5").Text);

                // A datagram shorter than 8448 bytes is read as far as it goes, and the
                // listener keeps receiving after it.
                var recv0 = Find<TextBox>(form, "recvtext_0");
                byte[] shortPacket = new byte[10];
                shortPacket[0] = 1;
                Encoding.ASCII.GetBytes("short").CopyTo(shortPacket, 1);
                using (var sender = new UdpClient())
                    sender.Send(shortPacket, shortPacket.Length, new IPEndPoint(IPAddress.Loopback, port));
                Assert.True(WaitFor(() => recv0.Text.TrimEnd('\0') == "short"), status.Text);
                // Sending again after the short datagram shows that the listener is still
                // receiving and that no error line was written.
                Click(form, "send_button");
                Assert.True(WaitFor(() => recv0.Text.TrimEnd('\0') == "ok"), status.Text);
                Assert.DoesNotContain("==>错误：", status.Text);
            }
            finally
            {
                Click(form, "server_button");
            }
        }
    }

    [Fact]
    public void Struct_round_trips_through_bytes()
    {
        var data = new send_data { id = 3, len = 5, Data = Encoding.ASCII.GetBytes("hello".PadRight(33, '\0')) };
        byte[] bytes = Form1.StructToBytes(data, typeof(send_data));
        // The struct is expected to serialize to 37 bytes, 33 of them the zero-padded Data field.
        Assert.Equal(37, bytes.Length);

        var back = Form1.BytesToStruct<send_data>(bytes);
        Assert.Equal(data.id, back.id);
        Assert.Equal(data.len, back.len);
        Assert.Equal(data.Data, back.Data);

        // 36 bytes is one short of the struct size, and the helper is expected to return a default
        // struct: id 0 and Data null.
        var none = Form1.BytesToStruct<send_data>(new byte[36]);
        Assert.Equal(0, none.id);
        Assert.Null(none.Data);
    }

    [Fact]
    public void GetLocalIp_returns_an_ipv4_address()
    {
        using (var form = new Form1())
        {
            var ip = IPAddress.Parse(form.GetLocalIp());
            Assert.Equal(AddressFamily.InterNetwork, ip.AddressFamily);
        }
    }
}
