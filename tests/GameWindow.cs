/*
 * Test helper: drives MainForm as a user would. It presses the form's buttons and links, clicks
 * squares of its board control, and answers every MsgBoxForm dialog that opens meanwhile from a
 * timer on the same thread, keeping what each dialog said.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Valsanex.Reversi.Tests
{
    /// <summary>
    /// Opens a real MainForm and reaches its private controls and handlers by field and method
    /// names through reflection, so the tests act on the same objects a user would. A Windows Forms
    /// timer ticks every 20 ms on the form's thread; while a dialog waits for an answer, each tick
    /// records every visible MsgBoxForm, runs OnDialog and then presses the button chosen by
    /// Answer. Board returns the control's own Board object, so a test can read the painted
    /// position or replace it through Data. Dispose stops the timer before closing the form.
    /// </summary>
    internal sealed class GameWindow : IDisposable
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        public class Dialog
        {
            public string Message;
            public string Caption;
            public string FormTitle;
            /// <summary>
            /// Screen position of the dialog when it was recorded, used to check where grading
            /// dialogs are placed.
            /// </summary>
            public Point Location;
        }

        public readonly MainForm Form = new MainForm();
        public readonly List<Dialog> Dialogs = new List<Dialog>();

        /// <summary>
        /// The button pressed on a Yes/No dialog.
        /// </summary>
        public DialogResult Answer = DialogResult.Yes;

        /// <summary>
        /// Runs while a dialog is open, before it is answered.
        /// </summary>
        public Action OnDialog;

        private readonly Timer mDialogTimer = new Timer() { Interval = 20 };

        public GameWindow()
        {
            Form.Show();
            mDialogTimer.Tick += (sender, e) => AnswerDialogs();
            mDialogTimer.Start();
        }

        public ReversiControl Control { get { return Get<ReversiControl>("reversiControl"); } }

        /// <summary>
        /// The control's own board, as it is painted.
        /// </summary>
        public Board Board { get { return (Board)typeof(ReversiControl).GetField("mBoard", Private).GetValue(Control); } }

        public T Get<T>(string name)
        {
            // Throws if MainForm has no private instance field of that name.
            return (T)typeof(MainForm).GetField(name, Private).GetValue(Form);
        }

        public void Press(string buttonName)
        {
            Get<Button>(buttonName).PerformClick();
        }

        public void Toggle(string linkLabelName)
        {
            // Calls the handler by name with null sender and arguments, which works only while the
            // handler reads neither.
            typeof(MainForm).GetMethod(linkLabelName + "_LinkClicked", Private).Invoke(Form, new object[] { null, null });
        }

        public void ClickSquare(int x, int y)
        {
            // Cell size from the control's width alone. With width 528, cells are 66 pixels and
            // square (5, 3) is clicked at its centre, (363, 231).
            int cell = Control.ClientSize.Width / 8;
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, x * cell + cell / 2, y * cell + cell / 2, 0);
            // OnMouseClick is protected, so it is invoked by reflection rather than through real
            // mouse input.
            typeof(ReversiControl).GetMethod("OnMouseClick", Private).Invoke(Control, new object[] { e });
        }

        public void ClickLegalSquare()
        {
            // Takes the first legal square in row order for the current turn, x = i % 8 and y = i
            // / 8; First throws if there is none.
            int square = Enumerable.Range(0, 64).First(i => Board.CheckPut(i % 8, i / 8, Control.CurrentStoneCd));
            ClickSquare(square % 8, square / 8);
        }

        public Color ColorAt(Bitmap bitmap, int x, int y)
        {
            int cell = Control.ClientSize.Width / 8;
            // Centre pixel of a square, where a stone or the puttable marker is drawn; an empty
            // square shows green there.
            return bitmap.GetPixel(x * cell + cell / 2, y * cell + cell / 2);
        }

        public Bitmap Snapshot()
        {
            Bitmap bitmap = new Bitmap(Control.Width, Control.Height);
            Control.DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
            return bitmap;
        }

        /// <summary>
        /// Builds Board.Data from eight rows of 'B', 'W' and '.', with no last move.
        /// </summary>
        public static int[] Position(params string[] rows)
        {
            // 100 entries for a 10-by-10 grid plus two more at the end; board square (x, y) sits
            // at (x + 1) + (y + 1) * 10, so (5, 3) lands at 46 and the outer ring keeps the filler
            // value.
            int[] data = Enumerable.Repeat(9, 100).Concat(new[] { -1, -1 }).ToArray();
            for (int y = 0; y < 8; y++)
            {
                for (int x = 0; x < 8; x++)
                {
                    // Each character becomes its index in ".BW", so '.' is 0, 'B' is 1 and 'W' is
                    // 2.
                    data[(x + 1) + (y + 1) * 10] = ".BW".IndexOf(rows[y][x]);
                }
            }
            return data;
        }

        private void AnswerDialogs()
        {
            // The open forms are copied to a list first, because clicking a dialog's button closes
            // it while the loop is still running.
            foreach (MsgBoxForm box in Application.OpenForms.OfType<MsgBoxForm>().Where(f => f.Visible).ToList())
            {
                Dialogs.Add(new Dialog()
                {
                    Message = Field<Label>(box, "labelMsg").Text,
                    Caption = box.Text,
                    FormTitle = Form.Text,
                    Location = box.Location
                });
                OnDialog?.Invoke();

                string buttonName = "buttonOK";
                // Only a dialog showing buttonYes gets Answer; every other dialog is closed with
                // buttonOK.
                if (Field<Button>(box, "buttonYes").Visible)
                {
                    buttonName = Answer == DialogResult.Yes ? "buttonYes" : "buttonNo";
                }
                Field<Button>(box, buttonName).PerformClick();
            }
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Private).GetValue(owner);
        }

        public void Dispose()
        {
            // The timer is disposed first, so no tick can run against a disposed form.
            mDialogTimer.Dispose();
            Form.Dispose();
        }
    }
}
