using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using NORDATRO;
using NORDATRO.Properties;
using Xunit;

namespace NORDATRO.Tests
{
    /// <summary>
    /// The program's windows as it builds them, the main window against the controller stand-in.
    /// </summary>
    [Collection("Controller")]
    public class WindowTests
    {
        /// <summary>
        /// Covers private and public instance members alike, because the tests reach controls and
        /// handlers that the forms keep private.
        /// </summary>
        private const BindingFlags Inst = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Inst).GetValue(o);
        }

        /// <summary>
        /// Runs a form's click handler directly with a null sender, as if its item had been
        /// clicked, without the item having to be visible.
        /// </summary>
        private static void Click(formMain main, string handler)
        {
            typeof(formMain).GetMethod(handler, Inst).Invoke(main, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// The handlers on a menu item's or a control's Click event.
        /// </summary>
        private static MethodInfo[] ClickHandlers(object item)
        {
            // Menu items keep their events on ToolStripItem and controls keep theirs on Control;
            // the static key is looked up under EventClick and then under ClickEvent, whichever
            // name the Windows Forms in use defines.
            Type owner = item is ToolStripItem ? typeof(ToolStripItem) : typeof(Control);
            FieldInfo key = owner.GetField("EventClick", BindingFlags.Static | BindingFlags.NonPublic)
                         ?? owner.GetField("ClickEvent", BindingFlags.Static | BindingFlags.NonPublic);
            // Events is a protected Component property, so it is read by reflection; the key's
            // static value picks out the Click entry.
            EventHandlerList events = (EventHandlerList)typeof(Component).GetProperty("Events", Inst).GetValue(item, null);
            Delegate handlers = events[key.GetValue(null)];
            // An item with nothing on its Click event gives an empty array, never null, so callers
            // can use Contains and Count on every entry.
            return handlers == null ? new MethodInfo[0] : handlers.GetInvocationList().Select(d => d.Method).ToArray();
        }

        /// <summary>
        /// System.xml first (so formOpening does not wait for the user), then the main window shown:
        /// Load connects to the stand-in, and with valueRead 1 reads it.
        /// </summary>
        private static formMain OpenMain(int valueRead, string port = null)
        {
            SystemXML xml = new SystemXML();
            xml.Paramater.CommPort = port ?? ControllerTests.Port;
            xml.Paramater.CommNo = 1;
            xml.Paramater.ValueRead = valueRead;
            Assert.True(xml.Write());
            formMain main = new formMain();
            main.Show();
            return main;
        }

        [Fact]
        public void MainWindow_BuildsWithEveryHandlerWiredAndShowsTheControllersRows()
        {
            TaskMgr setter = ControllerTests.Connect();
            Assert.Equal(Ecst._OK, setter.Sendcomm.OneItemWrite(1, 10, 2, 2, 0, "00EA", false));   // SV CH2 = 234
            setter.Monitor_end();
            try
            {
                using (Dialogs dialogs = new Dialogs())
                {
                    // the saved port is not on this machine: msg043, and the program ends
                    Assert.True(OpenMain(1, "/dev/ttyUSB99").IsDisposed);
                    // Exactly one box may appear: the window is already disposed when OpenMain
                    // returns, so no exit question follows.
                    Assert.Equal(new[] { Resources.msg043 }, dialogs.Texts);
                }
                using (Dialogs dialogs = new Dialogs())
                {
                    formMain main = OpenMain(1);
                    try
                    {
                        Assert.Empty(dialogs.Texts);
                        // Collects every handler named with _Click that has the (object,
                        // EventArgs) shape, private or public.
                        MethodInfo[] clicks = typeof(formMain).GetMethods(Inst)
                            .Where(m => m.Name.EndsWith("_Click") && m.GetParameters().Select(p => p.ParameterType).SequenceEqual(new[] { typeof(object), typeof(EventArgs) }))
                            .ToArray();
                        // Maps each non-null menu-item or control field, by field name, to the
                        // methods on its Click event; these are the handlers a real click would
                        // run.
                        Dictionary<string, MethodInfo[]> wired = typeof(formMain).GetFields(Inst)
                            .Where(f => typeof(ToolStripItem).IsAssignableFrom(f.FieldType) || typeof(Control).IsAssignableFrom(f.FieldType))
                            .Where(f => f.GetValue(main) != null)
                            .ToDictionary(f => f.Name, f => ClickHandlers(f.GetValue(main)));
                        // These spot checks cover items whose handler name does not match the
                        // item's name, and an item that must have no handler at all.
                        Assert.Contains(typeof(formMain).GetMethod("communicationConditionAutoSearchToolStripMenuItemToolStripMenuItem_Click", Inst), wired["communicationConditionAutoSearchSToolStripMenuItem"]);
                        Assert.Contains(typeof(formMain).GetMethod("enabledToolStripMenuItem_Click", Inst), wired["enabledSynSet"]);
                        Assert.Empty(wired["AlarmHistoryAToolStripMenuItem"]);
                        foreach (MethodInfo m in clicks)
                        {
                            // A handler's name without _Click names an item, so
                            // enabledToolStripMenuItem_Click points at a field
                            // enabledToolStripMenuItem. If that field exists it must carry the
                            // handler, and in every case the handler must sit on exactly one item.
                            string control = m.Name.Substring(0, m.Name.Length - "_Click".Length);
                            if (wired.ContainsKey(control)) Assert.True(wired[control].Contains(m), control + " is not wired to " + m.Name);
                            Assert.True(wired.Values.Count(h => h.Contains(m)) == 1, m.Name + " is wired to no control or to several");
                        }

                        TreeView tree = Field<TreeView>(main, "treeView1");
                        // The top nodes hold six group nodes, whose texts must be
                        // formMain_group_00 to 05 in order.
                        Assert.Equal(Enumerable.Range(0, 6).Select(g => Resources.ResourceManager.GetString("formMain_group_" + g.ToString("00"))),
                                     tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).Select(n => n.Text));
                        DataGridView grid = Field<DataGridView>(main, "dataGridView1");
                        // The grid as first shown lists eight rows, titled formMain_kmk_000 to 007
                        // in column 0.
                        Assert.Equal(Enumerable.Range(0, 8).Select(r => Resources.ResourceManager.GetString("formMain_kmk_" + r.ToString("000"))),
                                     Enumerable.Range(0, grid.RowCount).Select(r => grid[0, r].Value));
                        // SV row, CH2 column: the controller's value, once the refresh timer has run online
                        Assert.True(Dialogs.WaitFor(() => "234".Equals(grid[2, 5].Value), 10000), "grid shows " + grid[2, 5].Value);

                        // the operation group's rows are named after the rows of all the groups before it
                        TaskMgr task = Field<TaskMgr>(main, "_task");
                        // Selects the operation group and rebuilds the grid by calling the method
                        // directly, without clicking the tree.
                        task.SelectedNodeNo = NodeName._Unten;
                        main.Datagridview1_koushin(NodeName._Unten);
                        // Row keys are numbered across all groups, so the first key is the sum of
                        // the row counts of the groups before; with 8, 5 and 3 rows ahead, for
                        // example, it would be formMain_kmk_016.
                        int first = task.GroupNodekmkNo.Take(NodeName._Unten).Sum(n => n);
                        Assert.Equal(Enumerable.Range(first, task.GroupNodekmkNo[NodeName._Unten]).Select(r => Resources.ResourceManager.GetString("formMain_kmk_" + r.ToString("000"))),
                                     Enumerable.Range(0, grid.RowCount).Select(r => grid[0, r].Value));
                        Assert.Empty(dialogs.Texts);
                    }
                    finally
                    {
                        main.Close();       // the exit question is answered Yes
                    }
                    // Because the exit question is answered Yes, the close goes through and the
                    // form ends up disposed.
                    Assert.True(main.IsDisposed);
                }
            }
            finally
            {
                ControllerTests.Restore();
            }
        }

        [Fact]
        public void TenKey_KeypadButtonsClickedInARowMakeTheValueThatOKTakes()
        {
            using (Dialogs dialogs = new Dialogs())
            {
                formMain main = OpenMain(1);
                try
                {
                    TaskMgr task = Field<TaskMgr>(main, "_task");
                    // The keypad's value is checked against the controller's data, so the test
                    // first waits until the window is online.
                    Assert.True(Dialogs.WaitFor(() => task.OnlineStat == OnlineStatus._Online, 20000), "not online");
                    string shown = null;
                    // This Windows Forms timer ticks on the test thread while the keypad dialog
                    // runs modally, which is the only way to reach a dialog that holds up the
                    // CellClick call until OK.
                    Timer keypad = new Timer { Interval = 100 };
                    keypad.Tick += (sender, e) =>
                    {
                        formSettingDisp dlg = Application.OpenForms.OfType<formSettingDisp>().FirstOrDefault();
                        if (dlg == null || !dlg.Visible) return;
                        // The timer stops on the first tick that finds the dialog visible, so the
                        // keys are pressed only once.
                        keypad.Stop();
                        // the first click takes the focus from the box; the others come before Mono hands it on
                        Field<Button>(dlg, "cmdCe").Focus();
                        try
                        {
                            // CE clears the box, then 2, 5 and 0 are appended to give 250; any
                            // exception is kept as the shown text so the assert reports it.
                            foreach (string key in new[] { "cmdCe", "cmd2", "cmd5", "cmd0" }) Field<Button>(dlg, key).PerformClick();
                            shown = Field<TextBox>(dlg, "txtSetDisp").Text;
                        }
                        catch (Exception ex)
                        {
                            shown = ex.Message;
                        }
                        dlg.ValidateChildren();     // a refused value shows msg040, which the test would see
                        // OK closes the dialog, which lets the CellClick call return and the
                        // asserts run.
                        Field<Button>(dlg, "cmdOk").PerformClick();
                    };
                    keypad.Start();
                    // Column 1, row 5 is SV for CH1; the first test reads CH2 from column 2 of the
                    // same row.
                    typeof(formMain).GetMethod("dataGridView1_CellClick", Inst).Invoke(main, new object[] { null, new DataGridViewCellEventArgs(1, 5) });   // SV CH1
                    keypad.Dispose();
                    Assert.Equal("250", shown);
                    Assert.Equal(250, task.DataRD[Common.GetDicKey(10, 1)]);
                    Assert.Empty(dialogs.Texts);
                }
                finally
                {
                    main.Close();
                }
            }
        }

        [Fact]
        public void UploadAndDownload_GoOnOnlyWhenTheConnectedModelMatches()
        {
            try
            {
                using (Dialogs dialogs = new Dialogs())
                {
                    // With ValueRead 0, Load does not read the controller, so DataRD holds only
                    // what the test sets in it.
                    formMain main = OpenMain(0);
                    try
                    {
                        TaskMgr task = Field<TaskMgr>(main, "_task");
                        string sv1 = Common.GetDicKey(10, 1);
                        task.DataRD[sv1] = -5;

                        // (a) no reply: device 7 is not there (short timeout to keep the test short)
                        task.OCK.ConnectNo = 7;
                        task.QTCCom.TimeOut = 100;
                        Click(main, "uploadUToolStripMenuItem_Click");
                        // With no reply, no transfer starts: the window stays enabled, and each
                        // attempt shows msg043 once.
                        Assert.True(task.MainDispEnable);
                        Click(main, "downloadDToolStripMenuItem_Click");
                        Assert.True(task.MainDispEnable);
                        Assert.Equal(new[] { Resources.msg043, Resources.msg043 }, dialogs.Texts);

                        // (b) another model answers
                        task.OCK.ConnectNo = 1;
                        task.QTCCom.TimeOut = 1200;
                        // Changing Com_Skc[0] by one makes the model check fail; part (c) puts it
                        // back.
                        task.Com_Skc[0]++;
                        Click(main, "uploadUToolStripMenuItem_Click");
                        Assert.True(task.MainDispEnable);
                        Click(main, "downloadDToolStripMenuItem_Click");
                        Assert.True(task.MainDispEnable);
                        // Both transfers are refused with msg160 after the two msg043 boxes, and
                        // neither the data nor its source changes.
                        Assert.Equal(new[] { Resources.msg160, Resources.msg160 }, dialogs.Texts.Skip(2));
                        Assert.Equal(-5, task.DataRD[sv1]);
                        Assert.Equal(ERDFs._NoneFile, task.RDFStat);

                        // (c) the model matches: the upload reads the controller, the download writes it
                        task.Com_Skc[0]--;
                        Click(main, "uploadUToolStripMenuItem_Click");
                        // The transfer runs in the background: the window is disabled at once and
                        // enabled again when the transfer ends, which WaitFor sees while it pumps
                        // messages.
                        Assert.False(task.MainDispEnable);
                        Assert.True(Dialogs.WaitFor(() => task.MainDispEnable, 30000), "upload did not end");
                        Assert.Equal(task.Com_Skc[10], task.DataRD[sv1]);
                        Assert.Equal(ERDFs._QTCFile, task.RDFStat);

                        // every value of items 4..99 past its range but two: each of the more than 360
                        // refusals is recorded, and the two values in range are written
                        int refused = 0;
                        // Every write-all entry below item 100 is set to 20000 and counted, so
                        // refused starts as the number of entries.
                        foreach (ComRWInf w in task.GetItemList(EListType._WRITEALL, 0).Where(w => w.nCom < 100))
                        {
                            task.DataRD[Common.GetDicKey(w.nCom, w.hundredsDigit)] = 20000;
                            refused++;
                        }
                        task.DataRD[Common.GetDicKey(10, 4)] = 321;
                        task.DataRD[Common.GetDicKey(48, 2)] = 9;
                        // Items 10 CH4 and 48 CH2 were counted above but now hold values in range,
                        // so two are taken off the count.
                        refused -= 2;
                        Assert.True(refused > 360);
                        Click(main, "downloadDToolStripMenuItem_Click");
                        Assert.False(task.MainDispEnable);
                        Assert.True(Dialogs.WaitFor(() => task.MainDispEnable, 90000), "download did not end");
                        // A single msg150 box follows the four earlier ones, however many items
                        // were refused.
                        Assert.Equal(new[] { Resources.msg150 }, dialogs.Texts.Skip(4));
                        // Each refused item adds one ComErrorLst entry in write order, so the last
                        // entry is item 99 and 48 CH2 is not among them.
                        Assert.Equal(refused, task.ComErrorNo);
                        Assert.Equal(99, task.ComErrorLst.KmkIndex[refused - 1]);
                        Assert.DoesNotContain(Enumerable.Range(0, refused), i => task.ComErrorLst.KmkIndex[i] == 48 && task.ComErrorLst.CHIndex[i] == 2);
                        // Reading the two items back from the controller replaces DataRD's values,
                        // so they match only if the download wrote them.
                        Assert.Equal(Ecst._OK, task.Sendcomm.OneItemRead(1, 10, 1, 4, false));
                        Assert.Equal(Ecst._OK, task.Sendcomm.OneItemRead(1, 48, 1, 4, false));
                        Assert.Equal(321, task.DataRD[Common.GetDicKey(10, 4)]);
                        Assert.Equal(9, task.DataRD[Common.GetDicKey(48, 2)]);
                    }
                    finally
                    {
                        main.Close();
                    }
                }
            }
            finally
            {
                ControllerTests.Restore();
            }
        }

        [Fact]
        public void GridCombo_AChoiceFromTheListIsKeptAsAnOfflineEdit()
        {
            using (Dialogs dialogs = new Dialogs())
            {
                formMain main = OpenMain(0);
                try
                {
                    TaskMgr task = Field<TaskMgr>(main, "_task");
                    TreeView tree = Field<TreeView>(main, "treeView1");
                    DataGridView grid = Field<DataGridView>(main, "dataGridView1");
                    // Child 0 of top node 1 is the input group; in its grid, row 1, column 1 is
                    // CH1's temperature unit.
                    tree.SelectedNode = tree.Nodes[1].Nodes[0];             // Input settings > Input
                    grid.CurrentCell = grid[1, 1];                           // temperature unit, CH1
                    Assert.True(grid.BeginEdit(false));
                    ComboBox combo = (ComboBox)grid.EditingControl;
                    combo.SelectedIndex = 1;                                 // °F picked from the list
                    // Setting SelectedIndex in code does not raise SelectionChangeCommitted, so
                    // the event that a user's pick raises is fired through the protected
                    // OnSelectionChangeCommitted.
                    typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", Inst).Invoke(combo, new object[] { EventArgs.Empty });
                    // The pick becomes an offline edit: the data source switches to screen values,
                    // and item 43 CH1 holds index 1.
                    Assert.Equal(ERDFs._ScreenSettingValue, task.RDFStat);
                    Assert.Equal(1, task.DataScreenSetting[Common.GetDicKey(43, 1)]);

                    // Leaving the node and coming back rebuilds the grid from the data, so the
                    // next check shows that the edit survives the rebuild.
                    tree.SelectedNode = tree.Nodes[0].Nodes[0];
                    tree.SelectedNode = tree.Nodes[1].Nodes[0];
                    Assert.Equal(1, ((DataGridViewComboBoxCell)grid[1, 1]).Items.IndexOf(grid[1, 1].Value));
                    Assert.Empty(dialogs.Texts);
                }
                finally
                {
                    main.Close();
                }
            }
        }

        [Fact]
        public void ModelChange_AnOutputTypeChangedBeforeTheModelSwitchIsAppliedAndReturnsOK()
        {
            using (Dialogs dialogs = new Dialogs())
            {
                formMain main = OpenMain(0);
                try
                {
                    TaskMgr task = Field<TaskMgr>(main, "_task");
                    using (formOptionSet dlg = new formOptionSet(task))
                    {
                        // The changes run once the dialog is shown and in the test's order: the
                        // output type first, then the model, then BtnChang.
                        dlg.Shown += (sender, e) =>
                        {
                            dlg.Ch1OutputCmb.SelectedIndex = 1;      // CH1 output type changed
                            dlg.ModelSelectCmb.SelectedIndex = 1;    // then the 2-channel model picked
                            dlg.BtnChang.PerformClick();
                        };
                        DialogResult ret = dlg.ShowDialog(main);
                        // The output type chosen before the model switch still reaches item 135
                        // CH1 as an offline edit, and the dialog returns OK.
                        Assert.Equal(1, task.DataScreenSetting[Common.GetDicKey(135, 1)]);
                        Assert.Equal(ERDFs._ScreenSettingValue, task.RDFStat);
                        Assert.Equal(DialogResult.OK, ret);
                    }
                    Assert.Empty(dialogs.Texts);
                }
                finally
                {
                    main.Close();
                }
            }
        }

        [Fact]
        public void Resources_EveryRunTimeKeyExists()
        {
            // Builds the list of every key the windows request at run time, then checks that none
            // is missing or empty.
            TaskMgr task = new TaskMgr();
            List<string> keys = new List<string>();
            for (int g = 0; g < 6; g++)
            {
                keys.Add("formMain_group_" + g.ToString("00"));
                for (int r = 0; r < task.GroupNodekmkNo[g]; r++)
                {
                    keys.Add("KmkExplain_Group" + g.ToString("00") + "_" + r.ToString("00"));
                    // The combo-text prefix comes from the item in column 1 of each row; a combo
                    // whose MaxValue is 2 needs the prefix with 00, 01 and 02.
                    int nCom = task.GetComNoFromDatagridviewcell(g, r, 1);
                    string select = task.GetResourceSelectTextFromComNo(nCom);
                    if (select == "Select_Main_") continue;      // not a combo
                    for (int v = 0; v <= task.KmkInfo[nCom].MaxValue; v++) keys.Add(select + v.ToString("00"));
                }
            }
            // One formMain_kmk key is needed per row across all groups, numbered from 000; the
            // fixed ranges after it are checked the same way.
            for (int i = 0; i < task.GroupNodekmkNo.Sum(n => n); i++) keys.Add("formMain_kmk_" + i.ToString("000"));
            for (int i = 0; i <= 170; i++) keys.Add("Com_" + i.ToString("0000"));
            for (int i = 1; i <= 7; i++) keys.Add("formError_memo_" + i.ToString("00"));
            for (int i = 0; i <= 4; i++) keys.Add("formError_ComError_" + i.ToString("00"));
            for (int i = 0; i <= 15; i++) keys.Add("GraphChannel_" + i.ToString("00"));
            for (int i = 0; i <= 1; i++) keys.Add("OptionSet_Model" + i);
            for (int i = 0; i <= 9; i++) keys.Add("OptionSet_Output" + i);

            ResourceManager rm = Resources.ResourceManager;
            Assert.Empty(keys.Where(k => string.IsNullOrEmpty(rm.GetString(k))));
        }
    }
}
