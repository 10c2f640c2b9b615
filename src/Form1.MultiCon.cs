/*
 * Edits a multi-segment command program held in the MCdataView grid and moves it between the grid,
 * a device over Modbus and tab-separated .dat files, alongside handlers that write single
 * parameters and commands. LoadMCData reads holding registers from 0x400 into the shared
 * MultiControlData word buffer and decodes each record (an opcode word plus zero to two parameter
 * words) into one grid row. buttonCheck_Click encodes the rows back into that buffer the same way,
 * writes it to 0x400 in blocks of up to 16 words, then writes 14 and 15 to FuncAddr. After any
 * edit, paste, delete, insert or import, MCdataUpdate renumbers segments and sets which value
 * cells can be edited. Modbus failures set the shared ModbusErr flag, which the read and write
 * buttons check to pick their result message.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using STEP_Modbus_LIB;
using System.Threading;
using System.IO;

namespace STEP
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Checks a parameter text box before focus leaves it. The box's Tag holds its Modbus
        /// address, which selects the table entry giving Min, Max and the index of its current
        /// value in MBValue. Setting e.Cancel keeps focus in the box and stops textBox_Validated
        /// from running, so a rejected entry is never written.
        /// </summary>
        private void textBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TextBox te = (TextBox)sender;
            // Convert.ToUInt16 on the Tag object throws if the Tag is missing or is not a number
            // within 0..65535.
            ushort modbusaddr = Convert.ToUInt16(te.Tag);

            MBTable table = FindMValueByAddr(modbusaddr);
            
            // The text is parsed as a long only after IsNumberSign accepts it. Any text it rejects
            // goes to the else branch.
            if (Common_Validate.IsNumberSign(te.Text))
            {
                long value = Convert.ToInt64(te.Text);

                // Both bounds are inclusive. For example, with Min 0 and Max 100, an entry of 100
                // passes and 101 is rejected.
                if ((value > table.Max) || (value < table.Min))
                {
                    MessageBox.Show("参数范围：" + table.Min + " ～ " + table.Max, "请检查输入参数的范围！");
                    // Puts the last known value back into the box so the invalid text is not left
                    // on screen.
                    te.Text = MBValue[table.valueindex].ToString();
                    e.Cancel = true;
                    return;
                }
            }
            else
            {
                MessageBox.Show("请输入有效的数字！");
                te.Text = MBValue[table.valueindex].ToString();
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Runs only after textBox_Validating has passed without cancelling. It sends the accepted
        /// number to the address stored in the box's Tag through WriteData.
        /// </summary>
        private void textBox_Validated(object sender, System.EventArgs e)
        {
            TextBox te = (TextBox)sender;
            ushort modbusaddr = Convert.ToUInt16(te.Tag);
            long value = Convert.ToInt32(te.Text);
            WriteData(modbusaddr, value);
        }

        /// <summary>
        /// Rebuilds the grid as Multimaxcount formatted rows. When read is nonzero, it also fetches
        /// 512 words of program data from the device and decodes them into rows. Cells 0, 2, 3 and
        /// 4 start read-only and gray. MCdataUpdate, called at the end, unlocks the value cells
        /// each function needs.
        /// </summary>
        private void LoadMCData(int read)
        {
            // With read 0, a grid that already has Multimaxcount rows is left untouched, so its
            // contents survive. Only a grid of a different size is rebuilt blank.
            if ((read == 0) && (MCdataView.Rows.Count == Multimaxcount))
            {
                return;
            }
            
            // Clearing and re-adding rows discards every cell value and style before the new
            // layout is applied.
            MCdataView.Rows.Clear();
            MCdataView.Rows.Add(Multimaxcount);
            for (int row = 0; row < MCdataView.Rows.Count; row++)
            {
                // Row headers show the zero-based row position, the same numbering dgvDel and
                // dgvInsert restore after changing rows.
                MCdataView.Rows[row].HeaderCell.Value = row.ToString();
                MCdataView.Rows[row].Cells[0].ReadOnly = true;
                MCdataView.Rows[row].Cells[2].ReadOnly = true;
                MCdataView.Rows[row].Cells[2].Style.BackColor = Color.LightGray;
                MCdataView.Rows[row].Cells[3].ReadOnly = true;
                MCdataView.Rows[row].Cells[3].Style.BackColor = Color.LightGray;
                MCdataView.Rows[row].Cells[4].ReadOnly = true;
                MCdataView.Rows[row].Cells[4].Style.BackColor = Color.LightGray;
            }
            
            // With read 0 the grid ends up blank and formatted, and nothing is fetched.
            // button31_Click relies on this to prepare rows before filling them from a file.
            if (read == 0)
            {
                return;
            }

            try
            {
                ushort[] rbuf;
                // Reads 512 / readcount blocks of readcount registers each (integer division). For
                // example, with readcount 64 this makes 8 reads at 0x400, 0x440 … 0x5C0, filling
                // MultiControlData[0..511].
                for (int i = 0; i < 512 / readcount; i++)
                {
                    rbuf = ModbusCom.ReadHoldingRegisters(Deviceinfo.CurrentDeviceAddr, (ushort)(0x400 + i * readcount), readcount);
                    // Each block is copied to the same offset it was read from, so buffer index i
                    // holds register 0x400 + i.
                    Array.Copy(rbuf, 0, MultiControlData, i * readcount, readcount);
                }
            }
            catch (Exception ex)
            {
                // On a read failure the error is only logged and ModbusErr is set. The grid stays
                // blank and button14_Click reports the failure.
                Console.WriteLine(DateTime.Now.ToString() + " " + ex.Message);
                ModbusErr = true;
                return;
            }


            // index walks the word buffer, row_count is the next grid row, lnumber is the segment
            // number shown in column 0, and sflag marks that the current record ends a segment.
            int row_count = 0;
            int index = 0;
            int lnumber = 0;
            int sflag = 0;
            // Decoding stops at the end of the 512-word buffer, when every grid row is used, or at
            // the first record with no label.
            while ((index < 512) && (row_count < Multimaxcount))
            {
                string func = null;
                string func1 = null;
                string func2 = null;
                string func3 = null;
                // The first word of each record is the opcode. The parameter words that follow it
                // are consumed inside each case, so index always lands on the next opcode.
                int func_num = MultiControlData[index++];
                switch (func_num)
                {
                    case 0x01:
                        func = "绝对位置";
                        // 32-bit values are stored low word first. For example, words 0x1170 and
                        // 0x0001 give 4464 + (1 << 16) = 70000. Words 0xFFFF and 0xFFFF give 65535
                        // + (65535 << 16), which wraps to -1 in int arithmetic.
                        int pos0 = MultiControlData[index++];
                        pos0 += (MultiControlData[index++] << 16);
                        func1 = pos0.ToString();
                        break;
                    case 0x02:
                        func = "相对位置";
                        int pos1 = MultiControlData[index++];
                        pos1 += (MultiControlData[index++] << 16);
                        func1 = pos1.ToString();
                        break;
                    case 0x03:
                        func = "定速运行";
                        // Casting to short reads this single word as signed. For example, the
                        // stored word 65436 shows as -100, the reverse of the (ushort) cast in
                        // buttonCheck_Click.
                        func1 = ((short)(MultiControlData[index++])).ToString();
                        break;
                    // Codes 0x04, 0x05, 0x09–0x0b, 0x36, 0x37, 0x3a, 0x3c, 0x3f and 0x43 set no
                    // label. The null check after the switch therefore ends decoding at them, the
                    // same as for 0 or any code not listed.
                    case 0x04://暂未启用
                        break;
                    case 0x05://暂未启用
                        break;
                    case 0x06:
                        func = "减速停止";
                        break;
                    case 0x07:
                        func = "紧急停止";
                        break;
                    case 0x08:
                        func = "设定位置";
                        int pos2 = MultiControlData[index++];
                        pos2 += (MultiControlData[index++] << 16);
                        func1 = pos2.ToString();
                        break;
                    case 0x09://暂未启用
                        break;
                    case 0x0a://暂未启用
                        break;
                    case 0x0b://暂未启用
                        break;
                    case 0x0c:
                        func = "返回原点";
                        func1 = MultiControlData[index++].ToString();
                        break;
                    case 0x33:
                        func = "设置启动速度";
                        func1 = MultiControlData[index++].ToString();
                        break;
                    case 0x34:
                        func = "设置停止速度";
                        func1 = MultiControlData[index++].ToString();
                        break;
                    case 0x35:
                        func = "设置位置速度";
                        func1 = MultiControlData[index++].ToString();
                        break;
                    case 0x36://暂未启用
                        break;
                    case 0x37://暂未启用
                        break;
                    case 0x38:
                        func = "回原点速度";
                        func1 = MultiControlData[index++].ToString();
                        break;
                    case 0x39:
                        func = "原点接近速度";
                        func1 = MultiControlData[index++].ToString();
                        break;
                    case 0x3a://暂未启用
                        break;
                    case 0x3b:
                        func = "原点偏移量";
                        int pos3 = MultiControlData[index++];
                        pos3 += (MultiControlData[index++] << 16);
                        func1 = pos3.ToString();
                        break;
                    case 0x3c://暂未启用
                        break;
                    case 0x3d:
                        func = "设置加速度";
                        func1 = MultiControlData[index++].ToString();
                        break;
                    case 0x3e:
                        func = "设置减速度";
                        func1 = MultiControlData[index++].ToString();
                        break;
                    case 0x3f://暂未启用
                        break;
                    case 0x40:
                        func = "到位脉冲宽度";
                        int pos4 = MultiControlData[index++];
                        pos4 += (MultiControlData[index++] << 16);
                        func1 = pos4.ToString();
                        break;
                    case 0x41:
                        {
                            func = "延时跳转";
                            // The first parameter word goes to column 2. The second word carries
                            // two bytes: the low byte goes to column 3 and the high byte to column
                            // 4. For example, 515 (0x0203) shows 3 and 2.
                            func1 = MultiControlData[index++].ToString();
                            int packed = MultiControlData[index++];
                            func2 = (packed & 0xff).ToString();
                            func3 = ((packed >> 8) & 0xff).ToString();
                            break;
                        }
                    case 0x42:
                        func = "循环跳转";
                        // Only the low byte of the first parameter word is shown in column 2. The
                        // next word is shown whole in column 3.
                        func1 = (MultiControlData[index++] & 0xff).ToString();
                        func2 = MultiControlData[index++].ToString();
                        break;
                    case 0x43://暂未启用
                        break;
                    case 0x44:
                        func = "到位等待";
                        int pos5 = MultiControlData[index++];
                        pos5 += (MultiControlData[index++] << 16);
                        func1 = pos5.ToString();
                        break;
                    case 0x64:
                        func = "段落结束";
                        // A segment-end record carries no parameters. It is labelled with the
                        // current segment number, and rows after it get the next number.
                        sflag = 1;
                        break;
                }

                // A null label means an empty or unlisted opcode. No row is written for it, and
                // decoding stops, since the length of any later record can't be known.
                if (func == null)
                {
                    break;
                }

                // The segment number is written before it is advanced, so the segment-end row
                // shows the same number as the rows before it.
                MCdataView.Rows[row_count].Cells[0].Value = lnumber.ToString();
                if (sflag == 1)
                {
                    sflag = 0;
                    lnumber = lnumber + 1;
                }
                MCdataView.Rows[row_count].Cells[1].Value = func;
                MCdataView.Rows[row_count].Cells[2].Value = func1;
                MCdataView.Rows[row_count].Cells[3].Value = func2;
                MCdataView.Rows[row_count].Cells[4].Value = func3;
                // Column 5 is never filled from the device. It is cleared here, and only files or
                // manual edits set it.
                MCdataView.Rows[row_count].Cells[5].Value = null;
                row_count = row_count + 1;
            }

            // Sets read-only state, colors and default values for each decoded row, and renumbers
            // the segments again.
            MCdataUpdate();
        }

        /// <summary>
        /// A right click on a data row opens the copy/paste/insert context menu at the cursor. A
        /// right click on the column header row (RowIndex -1) opens nothing.
        /// </summary>
        private void MCdataView_CellMouseUp(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                if (e.RowIndex >= 0)
                {                    
                    contextMenuStrip.Show(Control.MousePosition.X, Control.MousePosition.Y);
                }
                return;
            }
        }

        /// <summary>
        /// Re-running MCdataUpdate after every edit means a change of function in column 1
        /// immediately unlocks or clears the value cells that function uses.
        /// </summary>
        private void MCdataView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            MCdataUpdate();
        }

        /// <summary>
        /// Walks the grid from the top. It gives each row with a function label its segment number
        /// in column 0, and sets cells 2–4 editable (white, default "0" when empty) or read-only
        /// (gray, cleared) to match the parameters that function takes.
        /// </summary>
        private void MCdataUpdate()
        {
            int lnumber = 0;
            int sflag = 0;
            // Once one row has no function, sflag stays 1 for the rest of the loop. That row and
            // every row after it get a blank column 0 and keep their cell states, because encoding
            // also stops at the first empty row.
            for (int index = 0; index < MCdataView.Rows.Count; index++)
            {
                if ((MCdataView.Rows[index].Cells[1].Value != null) && (sflag == 0))
                {
                    MCdataView.Rows[index].Cells[0].Value = lnumber.ToString();
                    // The segment-end row keeps the current number and the count rises for the
                    // rows after it. For example, rows "A, 段落结束, B" are numbered 0, 0, 1.
                    if (MCdataView.Rows[index].Cells[1].Value.ToString() == "段落结束")
                    {
                        lnumber = lnumber + 1;
                    }
                    
                    string str = MCdataView.Rows[index].Cells[1].Value.ToString();                    
                    if (str == "延时跳转")
                    {
                        // "延时跳转" takes three parameters, so columns 2, 3 and 4 are all editable
                        // and filled with "0" when empty. The default keeps buttonCheck_Click from
                        // meeting a null cell.
                        MCdataView.Rows[index].Cells[2].ReadOnly = false;
                        MCdataView.Rows[index].Cells[2].Style.BackColor = Color.White;
                        if (MCdataView.Rows[index].Cells[2].Value == null)
                        {
                            MCdataView.Rows[index].Cells[2].Value = "0";
                        }
                        MCdataView.Rows[index].Cells[3].ReadOnly = false;
                        MCdataView.Rows[index].Cells[3].Style.BackColor = Color.White;
                        if (MCdataView.Rows[index].Cells[3].Value == null)
                        {
                            MCdataView.Rows[index].Cells[3].Value = "0";
                        }
                        MCdataView.Rows[index].Cells[4].ReadOnly = false;
                        MCdataView.Rows[index].Cells[4].Style.BackColor = Color.White;
                        if (MCdataView.Rows[index].Cells[4].Value == null)
                        {
                            MCdataView.Rows[index].Cells[4].Value = "0";
                        }
                    }                    
                    else if (str == "循环跳转")
                    {
                        // "循环跳转" uses columns 2 and 3. Column 4 is locked and its value is
                        // dropped.
                        MCdataView.Rows[index].Cells[2].ReadOnly = false;
                        MCdataView.Rows[index].Cells[2].Style.BackColor = Color.White;
                        if (MCdataView.Rows[index].Cells[2].Value == null)
                        {
                            MCdataView.Rows[index].Cells[2].Value = "0";
                        }
                        MCdataView.Rows[index].Cells[3].ReadOnly = false;
                        MCdataView.Rows[index].Cells[3].Style.BackColor = Color.White;
                        if (MCdataView.Rows[index].Cells[3].Value == null)
                        {
                            MCdataView.Rows[index].Cells[3].Value = "0";
                        }
                        MCdataView.Rows[index].Cells[4].ReadOnly = true;
                        MCdataView.Rows[index].Cells[4].Style.BackColor = Color.LightGray;
                        MCdataView.Rows[index].Cells[4].Value = null;
                    }                    
                    else if ((str == "减速停止") || (str == "紧急停止") || (str == "段落结束"))
                    {
                        // These three functions take no parameters. Any values left over from an
                        // earlier function in the row are cleared.
                        MCdataView.Rows[index].Cells[2].ReadOnly = true;
                        MCdataView.Rows[index].Cells[2].Style.BackColor = Color.LightGray;
                        MCdataView.Rows[index].Cells[2].Value = null;
                        MCdataView.Rows[index].Cells[3].ReadOnly = true;
                        MCdataView.Rows[index].Cells[3].Style.BackColor = Color.LightGray;
                        MCdataView.Rows[index].Cells[3].Value = null;
                        MCdataView.Rows[index].Cells[4].ReadOnly = true;
                        MCdataView.Rows[index].Cells[4].Style.BackColor = Color.LightGray;
                        MCdataView.Rows[index].Cells[4].Value = null;
                    }                    
                    else
                    {
                        // Every other function takes a single value in column 2. Columns 3 and 4
                        // are locked and cleared.
                        MCdataView.Rows[index].Cells[2].ReadOnly = false;
                        MCdataView.Rows[index].Cells[2].Style.BackColor = Color.White;
                        if (MCdataView.Rows[index].Cells[2].Value == null)
                        {
                            MCdataView.Rows[index].Cells[2].Value = "0";
                        }
                        MCdataView.Rows[index].Cells[3].ReadOnly = true;
                        MCdataView.Rows[index].Cells[3].Style.BackColor = Color.LightGray;
                        MCdataView.Rows[index].Cells[3].Value = null;
                        MCdataView.Rows[index].Cells[4].ReadOnly = true;
                        MCdataView.Rows[index].Cells[4].Style.BackColor = Color.LightGray;
                        MCdataView.Rows[index].Cells[4].Value = null;
                    }                    
                }
                else
                {
                    // Blank numbering marks rows that fall after the end of the program.
                    MCdataView.Rows[index].Cells[0].Value = "";
                    sflag = 1;
                }
            }
        }

        /// <summary>
        /// Each context-menu handler runs its grid operation, and every one except copy then calls
        /// MCdataUpdate to renumber and restyle the changed rows.
        /// </summary>
        private void copy_Click(object sender, EventArgs e)
        {
            dgvCopy(MCdataView);
        }

        private void past_Click(object sender, EventArgs e)
        {
            dgvPaste(MCdataView);
            MCdataUpdate();
        }

        private void cut_Click(object sender, EventArgs e)
        {
            dgvCut(MCdataView);
            MCdataUpdate();
        }

        private void delete_Click(object sender, EventArgs e)
        {
            dgvDel(MCdataView);
            MCdataUpdate();
        }

        private void insert_Click(object sender, EventArgs e)
        {
            dgvInsert(MCdataView);
            MCdataUpdate();
        }

        private void insertCopy_Click(object sender, EventArgs e)
        {
            dgvInsertCopy(MCdataView);
            MCdataUpdate();
        }

        /// <summary>
        /// Places the selected cells on the clipboard in the grid's own clipboard format. With
        /// nothing selected, the clipboard is left as it was.
        /// </summary>
        public void dgvCopy(DataGridView dgv)
        {
            if (dgv.SelectedCells.Count > 0)
            {
                try
                {
                    Clipboard.SetDataObject(dgv.GetClipboardContent());
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Copies first, then deletes. A failed copy is reported by dgvCopy, and the selected rows
        /// are still deleted.
        /// </summary>
        public void dgvCut(DataGridView dgv)
        {
            dgvCopy(dgv);
            try
            {
                dgvDel(dgv);
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
        }

        /// <summary>
        /// Removes whole selected rows, then appends as many blank rows as the loop ran. The grid
        /// keeps its size, and later rows move up.
        /// </summary>
        public void dgvDel(DataGridView dgv)
        {
            try
            {
                int i = 0;
                // The count is taken once because each removal shrinks SelectedRows. Index 0 is
                // re-read on every pass, always taking the first row still selected.
                int k = dgv.SelectedRows.Count;
                for (i = 0; i < k; i++)
                {
                    if (!dgv.SelectedRows[0].IsNewRow)
                    {
                        dgv.Rows.RemoveAt(dgv.SelectedRows[0].Index);
                    }
                }
                // i equals the original number of selected rows at this point. For example,
                // deleting 3 rows from 60 leaves 57, and adding 3 gives 60 again.
                if (i > 0)
                {
                    dgv.Rows.Add(i);
                }
                // Row headers are rewritten so they again match the row positions after the shift.
                for (i = 0; i < dgv.Rows.Count; i++)
                {
                    dgv.Rows[i].HeaderCell.Value = i.ToString();
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
        }

        /// <summary>
        /// Pastes tab-separated clipboard text starting at the first selected cell. Each line fills
        /// the next row, and the first tab field of each line is skipped. An empty clipboard does
        /// nothing. Writing past the grid's last row or column throws, which is caught and shown.
        /// </summary>
        public void dgvPaste(DataGridView dgv)
        {
            try
            {
                string str = Clipboard.GetText();
                if (string.IsNullOrEmpty(str))
                {
                    return;
                }
                // Trim drops leading and trailing whitespace, so a final newline does not create
                // an extra empty row to paste.
                string[] rows = str.Trim().Split('\n');
                int num_rows = rows.Length;
                int cur_row_index = dgv.SelectedCells[0].RowIndex;
                int cur_col_index = dgv.SelectedCells[0].ColumnIndex;
                for (int i = 0; i < num_rows; i++)
                {
                    string[] cols = rows[i].Split('\t');
                    // Field j + 1 goes to column cur_col_index + j. For example, the line
                    // "0\t绝对位置\t100" pasted with column 1 selected writes "绝对位置" to column 1 and
                    // "100" to column 2.
                    for (int j = 0; j < (cols.Length - 1); j++)
                    {
                        dgv.Rows[cur_row_index + i].Cells[cur_col_index + j].Value = cols[j + 1];
                    }
                    // Each pasted row is left selected.
                    dgv.Rows[cur_row_index + i].Selected = true;
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
        }

        /// <summary>
        /// Inserts a blank row at the first selected cell's row, pushing later rows down. Rows
        /// beyond Multimaxcount are then removed from the end, so the grid size stays fixed and the
        /// last row is lost.
        /// </summary>
        public void dgvInsert(DataGridView dgv)
        {
            try
            {
                int current_row = dgv.SelectedCells[0].RowIndex;
                dgv.Rows.Insert(current_row);
                
                // Removing at index Multimaxcount takes the first row past the limit. Repeating
                // this trims any excess one row at a time.
                while (dgv.Rows.Count > Multimaxcount)
                {
                    dgv.Rows.RemoveAt(Multimaxcount);
                }
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    dgv.Rows[i].HeaderCell.Value = i.ToString();
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
        }

        /// <summary>
        /// Inserts as many blank rows as the clipboard text has lines at the selected row, then
        /// pastes into them. Existing rows move down instead of being overwritten. Rows pushed past
        /// Multimaxcount are dropped.
        /// </summary>
        public void dgvInsertCopy(DataGridView dgv)
        {
            try
            {
                int current_row = dgv.SelectedCells[0].RowIndex;
                string str = Clipboard.GetText();
                if (string.IsNullOrEmpty(str))
                {
                    return;
                }
                string[] rows = str.Trim().Split('\n');
                int num_rows = rows.Length;
                // One dgvInsert call per clipboard line. Each call also trims the grid back to
                // Multimaxcount rows.
                for (int i = num_rows; i > 0; i--)
                {
                    dgvInsert(dgv);
                }
                // The original row is selected before pasting because dgvPaste starts from the
                // first selected cell.
                dgv.Rows[current_row].Selected = true;
                dgvPaste(dgv);
                while (dgv.Rows.Count > Multimaxcount)
                {
                    dgv.Rows.RemoveAt(Multimaxcount);
                }
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    dgv.Rows[i].HeaderCell.Value = i.ToString();
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
        }

        /// <summary>
        /// Encodes every grid row, up to the first row with no function, into MultiControlData
        /// using the same record layout LoadMCData decodes. It stops at the first row whose value
        /// fails to parse or is out of range. If every row passes, it writes the buffer to the
        /// device and then sends two commands to FuncAddr.
        /// </summary>
        private void buttonCheck_Click(object sender, EventArgs e)
        {
            if (!com_status_Control)
            {
                MessageBox.Show("设备未连接！");
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            // err marks a parse or range failure in the current row. index is the next free word
            // in MultiControlData and ends as the total number of words to write.
            int err = 0;
            int index = 0;
            string func;
            for (int row = 0; row < MCdataView.Rows.Count; row++)
            {
                // A row with no function yields a null func. This matches none of the labels and
                // falls to the terminator branch at the end.
                if (MCdataView.Rows[row].Cells[1].Value == null)
                {
                    func = null;
                }
                else
                {
                    func = MCdataView.Rows[row].Cells[1].Value.ToString();
                }
                
                if (func == "绝对位置")
                {
                    string str1 = MCdataView.Rows[row].Cells[2].Value.ToString();
                    int value1;
                    
                    try
                    {
                        value1 = Convert.ToInt32(str1);
                    }
                    catch
                    {
                        err = 1;
                        value1 = 0;
                    }
                    // 32-bit parameters are split low word first. For example, 70000 (0x11170) is
                    // stored as 0x1170 then 0x0001. -1 is stored as 0xFFFF then 0xFFFF.
                    MultiControlData[index++] = 0x01;
                    MultiControlData[index++] = (ushort)(value1 & 0xffff);
                    MultiControlData[index++] = (ushort)((value1 >> 16) & 0xffff);
                }
                else if (func == "相对位置")
                {
                    string str2 = MCdataView.Rows[row].Cells[2].Value.ToString();
                    int value2;
                    try
                    {
                        value2 = Convert.ToInt32(str2);
                    }
                    catch
                    {
                        err = 1;
                        value2 = 0;
                    }
                    MultiControlData[index++] = 0x02;
                    MultiControlData[index++] = (ushort)(value2 & 0xffff);
                    MultiControlData[index++] = (ushort)((value2 >> 16) & 0xffff);
                }
                else if (func == "定速运行")
                {
                    string str3 = MCdataView.Rows[row].Cells[2].Value.ToString();
                    short value3;
                    try
                    {
                        value3 = Convert.ToInt16(str3);
                        // The speed must lie within -5000..5000. Text outside the short range
                        // makes Convert throw, which is caught and also sets err.
                        if (Math.Abs(value3) > 5000)
                        {
                            err = 1;
                        }
                    }
                    catch
                    {
                        err = 1;
                        value3 = 0;
                    }
                    MultiControlData[index++] = 0x03;
                    // A negative speed is stored in two's complement. For example, -100 becomes
                    // 65436, which LoadMCData casts back to short.
                    MultiControlData[index++] = (ushort)value3;
                }
                else if (func == "减速停止")
                {
                    MultiControlData[index++] = 0x06;
                }
                else if (func == "紧急停止")
                {
                    MultiControlData[index++] = 0x07;
                }
                else if (func == "设定位置")
                {
                    string str5 = MCdataView.Rows[row].Cells[2].Value.ToString();
                    int value5;
                    try
                    {
                        value5 = Convert.ToInt32(str5);
                    }
                    catch
                    {
                        err = 1;
                        value5 = 0;
                    }
                    MultiControlData[index++] = 0x08;
                    MultiControlData[index++] = (ushort)(value5 & 0xffff);
                    MultiControlData[index++] = (ushort)((value5 >> 16) & 0xffff);
                }
                else if (func == "返回原点")
                {
                    string str6 = MCdataView.Rows[row].Cells[2].Value.ToString();
                    short value6;
                    try
                    {
                        value6 = Convert.ToInt16(str6);
                        // Only values 0 through 4 are accepted for this parameter.
                        if ((value6 > 4) || (value6 < 0))
                        {
                            err = 1;
                        }
                    }
                    catch
                    {
                        err = 1;
                        value6 = 0;
                    }
                    MultiControlData[index++] = 0x0c;
                    MultiControlData[index++] = (ushort)value6;
                }
                else if (func == "设置启动速度")
                {
                    string str7 = MCdataView.Rows[row].Cells[2].Value.ToString();
                    ushort value7;
                    try
                    {
                        // Converting to ushort rejects negative text by throwing. The range check
                        // then requires 1..5000, so 0 also fails.
                        value7 = Convert.ToUInt16(str7);
                        if ((value7 < 1) || (value7 > 5000))
                        {
                            err = 1;
                        }
                    }
                    catch
                    {
                        err = 1;
                        value7 = 0;
                    }
                    MultiControlData[index++] = 0x33;
                    MultiControlData[index++] = value7;
                }
                else if (func == "设置停止速度")
                {
                    string str8 = MCdataView.Rows[row].Cells[2].Value.ToString();
                    ushort value8;
                    try
                    {
                        value8 = Convert.ToUInt16(str8);
                        if ((value8 < 1) || (value8 > 5000))
                        {
                            err = 1;
                        }
                    }
                    catch
                    {
                        err = 1;
                        value8 = 0;
                    }
                    MultiControlData[index++] = 0x34;
                    MultiControlData[index++] = value8;
                }
                else if (func == "设置位置速度")
                {
                    string str9 = MCdataView.Rows[row].Cells[2].Value.ToString();
                    ushort value9;
                    try
                    {
                        value9 = Convert.ToUInt16(str9);
                        if ((value9 < 1) || (value9 > 5000))
                        {
                            err = 1;
                        }
                    }
                    catch
                    {
                        err = 1;
                        value9 = 0;
                    }
                    MultiControlData[index++] = 0x35;
                    MultiControlData[index++] = value9;
                }
                else if (func == "回原点速度")
                {
                    string str10 = MCdataView.Rows[row].Cells[2].Value.ToString();
                    ushort value10;
                    try
                    {
                        value10 = Convert.ToUInt16(str10);
                        if ((value10 < 1) || (value10 > 5000))
                        {
                            err = 1;
                        }
                    }
                    catch
                    {
                        err = 1;
                        value10 = 0;
                    }
                    MultiControlData[index++] = 0x38;
                    MultiControlData[index++] = value10;
                }
                else if (func == "原点接近速度")
                {
                    string str11 = MCdataView.Rows[row].Cells[2].Value.ToString();
                    ushort value11;
                    try
                    {
                        value11 = Convert.ToUInt16(str11);
                        if ((value11 < 1) || (value11 > 5000))
                        {
                            err = 1;
                        }
                    }
                    catch
                    {
                        err = 1;
                        value11 = 0;
                    }
                    MultiControlData[index++] = 0x39;
                    MultiControlData[index++] = value11;
                }
                else if (func == "原点偏移量")
                {
                    string str12 = MCdataView.Rows[row].Cells[2].Value.ToString();
                    int value12;
                    try
                    {
                        value12 = Convert.ToInt32(str12);
                    }
                    catch
                    {
                        err = 1;
                        value12 = 0;
                    }
                    MultiControlData[index++] = 0x3b;
                    MultiControlData[index++] = (ushort)(value12 & 0xffff);
                    MultiControlData[index++] = (ushort)((value12 >> 16) & 0xffff);
                }
                else if (func == "设置加速度")
                {
                    string str13 = MCdataView.Rows[row].Cells[2].Value.ToString();
                    ushort value13;
                    try
                    {
                        // Both acceleration and deceleration must lie in 5..30000.
                        value13 = Convert.ToUInt16(str13);
                        if ((value13 < 5) || (value13 > 30000))
                        {
                            err = 1;
                        }
                    }
                    catch
                    {
                        err = 1;
                        value13 = 0;
                    }
                    MultiControlData[index++] = 0x3d;
                    MultiControlData[index++] = value13;
                }
                else if (func == "设置减速度")
                {
                    string str14 = MCdataView.Rows[row].Cells[2].Value.ToString();
                    ushort value14;
                    try
                    {
                        value14 = Convert.ToUInt16(str14);
                        if ((value14 < 5) || (value14 > 30000))
                        {
                            err = 1;
                        }
                    }
                    catch
                    {
                        err = 1;
                        value14 = 0;
                    }
                    MultiControlData[index++] = 0x3e;
                    MultiControlData[index++] = value14;
                }
                else if (func == "到位脉冲宽度")
                {
                    string str15 = MCdataView.Rows[row].Cells[2].Value.ToString();
                    int value15;
                    try
                    {
                        value15 = Convert.ToInt32(str15);
                    }
                    catch
                    {
                        err = 1;
                        value15 = 0;
                    }
                    MultiControlData[index++] = 0x40;
                    MultiControlData[index++] = (ushort)(value15 & 0xffff);
                    MultiControlData[index++] = (ushort)((value15 >> 16) & 0xffff);
                }
                else if (func == "延时跳转")
                {
                    string str16 = MCdataView.Rows[row].Cells[2].Value.ToString();
                    string str17 = MCdataView.Rows[row].Cells[3].Value.ToString();
                    string str18 = MCdataView.Rows[row].Cells[4].Value.ToString();
                    ushort value16;
                    ushort value17;
                    ushort value18;
                    try
                    {
                        value16 = Convert.ToUInt16(str16);
                        value17 = Convert.ToUInt16(str17);
                        // Column 3 may not exceed 64. Columns 2 and 4 are only limited by the
                        // ushort range.
                        if (value17 > 64)
                        {
                            err = 1;
                        }
                        value18 = Convert.ToUInt16(str18);
                    }
                    catch
                    {
                        err = 1;
                        value18 = 0; value17 = 0; value16 = 0;
                    }
                    MultiControlData[index++] = 0x41;
                    MultiControlData[index++] = value16;
                    // Column 3 goes in the low byte and column 4 in the high byte. For example, 3
                    // and 2 give (2 << 8) | 3 = 515. Only the low 8 bits of each are kept.
                    MultiControlData[index++] = (ushort)(((value18 & 0xff) << 8) | (value17 & 0xff));
                }
                else if (func == "循环跳转")
                {
                    string str21 = MCdataView.Rows[row].Cells[2].Value.ToString();
                    string str22 = MCdataView.Rows[row].Cells[3].Value.ToString();
                    ushort value21;
                    ushort value22;
                    try
                    {
                        value21 = Convert.ToUInt16(str21);
                        // Column 2 of a loop jump may not exceed 64.
                        if (value21 > 64)
                        {
                            err = 1;
                        }
                        value22 = Convert.ToUInt16(str22);
                    }
                    catch
                    {
                        err = 1;
                        value22 = 0; value21 = 0;
                    }
                    MultiControlData[index++] = 0x42;
                    MultiControlData[index++] = value21;
                    MultiControlData[index++] = value22;
                }
                else if (func == "到位等待")
                {
                    string str24 = MCdataView.Rows[row].Cells[2].Value.ToString();
                    int value24;
                    try
                    {
                        value24 = Convert.ToInt32(str24);
                    }
                    catch
                    {
                        err = 1;
                        value24 = 0;
                    }
                    MultiControlData[index++] = 0x44;
                    MultiControlData[index++] = (ushort)(value24 & 0xffff);
                    MultiControlData[index++] = (ushort)((value24 >> 16) & 0xffff);
                }
                else if (func == "段落结束")
                {
                    MultiControlData[index++] = 0x64;
                }
                else
                {
                    // A zero opcode ends the program, and nothing after the first empty row is
                    // encoded. If all Multimaxcount rows are filled, no terminator word is
                    // written.
                    MultiControlData[index++] = 0;
                    break;
                }

                // The check comes after the row's words have been placed in the buffer, but
                // returning here skips every device write. The offending row is selected so it can
                // be found.
                if (err == 1)
                {
                    MCdataView.ClearSelection();
                    MCdataView.Rows[row].Selected = true;
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show("多段数据格式错误或超范围，请重新检查");
                    return;
                }
            }

            // Sends the index encoded words in blocks of at most 16 words, each at 0x400 plus its
            // buffer offset. For example, 37 words go as 16 at 0x400, 16 at 0x410 and 5 at 0x420.
            int y = 0;
            while (y < index)
            {
                int x = index - y;
                if (x > 16)
                {
                    x = 16;
                }
                ushort[] num = new ushort[x];
                Array.Copy(MultiControlData, y, num, 0, x);
                try
                {
                    WriteMultiModbusData((ushort)(0x400 + y), num);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(DateTime.Now.ToString() + " " + ex.Message);
                    ModbusErr = true;
                }
                y += x;
            }
            try
            {
                // After the data, 14 and then 15 are written to FuncAddr, with a pause after each.
                // This runs even if a block write failed.
                WriteSingleModbusData(FuncAddr, 14);
                Thread.Sleep(100);
                WriteSingleModbusData(FuncAddr, 15);
                Thread.Sleep(400);
            }
            catch (Exception ex)
            {
                Console.WriteLine(DateTime.Now.ToString() + " " + ex.Message);
                ModbusErr = true;
            }
            Cursor.Current = Cursors.Default;
            // The outcome message depends only on ModbusErr, which this method sets but never
            // clears.
            if (ModbusErr == false)
            {
                MessageBox.Show("多段数据写入成功！");
            }
            else
            {
                MessageBox.Show("多段数据写入失败，请重新连接");
            }
        }

        /// <summary>
        /// Reads and decodes the device program into the grid once a connection exists. Success is
        /// judged by ModbusErr after LoadMCData returns.
        /// </summary>
        private void button14_Click(object sender, EventArgs e)
        {
            if (!com_status_Control)
            {
                MessageBox.Show("设备未连接！");
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            LoadMCData(1);

            if (ModbusErr == false)
            {
                MessageBox.Show("多段数据读取成功！");
            }
            else
            {
                MessageBox.Show("多段数据读取失败，请重新连接");
            }
            Cursor.Current = Cursors.Arrow;
        }

        /// <summary>
        /// Imports a tab-separated .dat file in GB2312 encoding into the grid. Each line fills one
        /// row, column by column. Every line's second field must be one of the MuiltFunStr labels,
        /// and any bad line stops the import with a message.
        /// </summary>
        private void button31_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog file = new OpenFileDialog();
                file.Filter = "dat文件|*.dat";
                file.Multiselect = false;
                file.Title = "打开文件";
                file.ShowDialog();
                // FileName stays empty when the dialog is cancelled, so nothing is loaded.
                if (!string.IsNullOrEmpty(file.FileName))
                {
                    StreamReader reader = new StreamReader(file.FileName, Encoding.GetEncoding("gb2312"));
                    Cursor.Current = Cursors.WaitCursor;
                    string str;
                    if ((str = reader.ReadToEnd()) != null)
                    {
                        reader.Close();
                        if (string.IsNullOrEmpty(str))
                        {
                            return;
                        }
                        // Trim removes trailing whitespace, including the empty tab-only lines
                        // button30_Click writes for unused rows, so only rows up to the last
                        // filled one remain. Lines are split on '\n' alone.
                        string[] rows = str.Trim().Split('\n');
                        int num_rows = rows.Length;

                        // Files with more than 60 lines are rejected before the grid is touched.
                        if ((num_rows < 1) || (num_rows > 60))
                        {
                            Cursor.Current = Cursors.Default;
                            MessageBox.Show("无效数据！");
                            return;
                        }

                        MCdataView.Rows.Clear();
                        // Clearing first forces LoadMCData(0) to rebuild Multimaxcount blank,
                        // formatted rows, since the row count no longer matches.
                        LoadMCData(0);
                        
                        for (int row = 0; row < num_rows; row++)
                        {
                            string[] cols = rows[row].Split('\t');
                            // A line may have at most 6 fields, one per column 0–5. A line with a
                            // single field fails on cols[1] below, and the catch reports the
                            // import as failed.
                            if ((cols.Length < 1) || (cols.Length > 6))
                            {
                                Cursor.Current = Cursors.Default;
                                MessageBox.Show("无效数据！");
                                return;
                            }

                            int flag = 0;
                            // The label check is an exact string match against the known function
                            // names. Any other text in column 1 aborts the import.
                            foreach (string str1 in MuiltFunStr)
                            {
                                if (cols[1] == str1)
                                {
                                    flag = 1;
                                    break;
                                }
                            }

                            if (flag == 0)
                            {
                                Cursor.Current = Cursors.Default;
                                MessageBox.Show("无效数据！");
                                return;
                            }

                            // Rows already filled stay in the grid if a later line is rejected,
                            // because rows are written as each line is checked.
                            for (int col = 0; col < cols.Length; col++)
                            {
                                if (cols[col] == null)
                                {
                                    MCdataView.Rows[row].Cells[col].Value = "";
                                }
                                else
                                {
                                    MCdataView.Rows[row].Cells[col].Value = cols[col];
                                }
                            }
                        }
                        

                        // Imported values are then restyled and renumbered as if typed. Column 0
                        // from the file is overwritten by the computed segment numbers.
                        MCdataUpdate();
                        Cursor.Current = Cursors.Default;
                        MessageBox.Show("数据导入完成！");
                    }
                }
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                Console.WriteLine(DateTime.Now.ToString() + " " + ex.Message);
                MessageBox.Show("数据导入失败！");
            }
        }

        /// <summary>
        /// Exports all Multimaxcount rows to a GB2312 .dat file, one line per row and six
        /// tab-separated fields per line, in the form button31_Click reads back.
        /// </summary>
        private void button30_Click(object sender, EventArgs e)
        {
            FileStream fstream = null;
            SaveFileDialog file = new SaveFileDialog();
            file.Filter = "dat文件|*.dat";
            file.FilterIndex = 1;
            file.RestoreDirectory = true;
            if (file.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string str = file.FileName;
                try
                {
                    fstream = new FileStream(str, FileMode.Create);
                    StreamWriter writer = new StreamWriter(fstream, Encoding.GetEncoding("gb2312"));
                    for (int i = 0; i < Multimaxcount; i++)
                    {
                        string str1 = null;
                        // Columns 0–4 are each followed by a tab, and a null cell writes just the
                        // tab. For example, a row holding only "0" and "减速停止" becomes
                        // "0\t减速停止\t\t\t\t\n".
                        for (int j = 0; j < 5; j++)
                        {
                            if (MCdataView.Rows[i].Cells[j].Value == null)
                            {
                                str1 = str1 + '\t';
                            }
                            else
                            {
                                str1 = str1 + MCdataView.Rows[i].Cells[j].Value.ToString() + '\t';
                            }
                        }
                        // Column 5 comes last with no trailing tab, so every line splits into
                        // exactly six fields.
                        if (MCdataView.Rows[i].Cells[5].Value != null)
                        {
                            str1 += MCdataView.Rows[i].Cells[5].Value.ToString();
                        }
                        str1 = str1 + '\n';
                        writer.Write(str1);
                    }
                    writer.Flush();
                    writer.Close();
                }
                catch
                {
                    MessageBox.Show("数据导出失败！");
                }
                finally
                {
                    // Closing the FileStream in finally releases the file even when writing throws
                    // partway through.
                    if (fstream != null)
                    {
                        fstream.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Writes the clicked button's Tag value as a command to FuncAddr. A failure is only
        /// logged, and ModbusErr is not set.
        /// </summary>
        private void ACT_Click(object sender, System.EventArgs e)
        {
            Button btn = (Button)sender;
            ushort cmd = Convert.ToUInt16(btn.Tag);

            try
            {
                WriteSingleModbusData(FuncAddr, cmd);
            }
            catch (Exception ex)
            {
                Console.WriteLine(DateTime.Now.ToString() + " " + ex.Message);
            }
        }

        /// <summary>
        /// Sends the button's Tag command to FuncAddr as soon as the mouse button is pressed.
        /// Errors are logged only.
        /// </summary>
        private void JOG_MouseDown(object sender, MouseEventArgs e)
        {
            var writeObj = (Button)sender;
            ushort cmd = Convert.ToUInt16(writeObj.Tag);
            
            try
            {
                WriteSingleModbusData(FuncAddr, cmd);
            }
            catch (Exception ex)
            {
                Console.WriteLine(DateTime.Now.ToString() + " " + ex.Message);
            }
        }
    }
}
