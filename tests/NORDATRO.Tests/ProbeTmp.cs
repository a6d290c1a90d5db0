using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
namespace NORDATRO.Tests
{
    public class ProbeTmp
    {
        [Fact]
        public void Probe()
        {
            TaskMgr setter = ControllerTests.Connect();
            Console.WriteLine("PROBE write " + setter.Sendcomm.OneItemWrite(1, 47, 1, 1, 0, "0037", false));   // PV filter CH1 = 5.5
            setter.Monitor_end();
            using (Dialogs d = new Dialogs())
            {
                SystemXML xml = new SystemXML(); xml.Paramater.CommPort = ControllerTests.Port; xml.Paramater.CommNo = 1; xml.Paramater.ValueRead = 1; xml.Write();
                formMain main = new formMain(); main.Show();
                TaskMgr task = (TaskMgr)typeof(formMain).GetField("_task", BindingFlags.Instance|BindingFlags.NonPublic|BindingFlags.Public).GetValue(main);
                Dialogs.WaitFor(() => task.OnlineStat == OnlineStatus._Online, 5000);
                Dialogs.WaitFor(() => false, 1500);
                TreeView tree = (TreeView)typeof(formMain).GetField("treeView1", BindingFlags.Instance|BindingFlags.NonPublic|BindingFlags.Public).GetValue(main);
                tree.SelectedNode = tree.Nodes[1].Nodes[0];
                Dialogs.WaitFor(() => false, 2500);
                DataGridView grid = (DataGridView)typeof(formMain).GetField("dataGridView1", BindingFlags.Instance|BindingFlags.NonPublic|BindingFlags.Public).GetValue(main);
                Console.WriteLine("PROBE " + task.RDFStat + " " + task.OnlineStat + " DataRD47=" + task.DataRD[Common.GetDicKey(47,1)] + " texts " + string.Join("|", d.Texts));
                for (int r = 0; r < grid.RowCount; r++) Console.WriteLine("PROBE " + string.Join(" | ", Enumerable.Range(0, grid.ColumnCount).Select(c => grid[c, r].Value)));
                main.Close();
            }
            ControllerTests.Restore();
        }
    }
}
