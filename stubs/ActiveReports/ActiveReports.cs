// STAND-IN: this file is not the third-party report engine "DataDynamics.ActiveReports".
// That renderer is not rebuilt here. This small replacement holds only what the report page
// and report class of FI_FA_13_R01 call. Run really runs a report: it walks the DataSource
// rows, fills each bound TextBox from its DataField, starts a new group when a group field
// changes, raises the sections' Format events and records each printed section's control
// texts. Save writes those lines as UTF-8 text instead of the engine's own document format.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using DataDynamics.ActiveReports.Document;

namespace DataDynamics.ActiveReports
{
    /// <summary>A report: its sections are run over the DataSource rows.</summary>
    public class ActiveReport3 : IDisposable
    {
        public object DataSource { get; set; }
        public SectionDocument Document { get; } = new SectionDocument();
        public PageSettings PageSettings { get; } = new PageSettings();
        public List<Section> Sections { get; } = new List<Section>();
        public event EventHandler ReportStart;

        /// <summary>Runs the report and records each printed section in Document.</summary>
        public void Run(bool syncDocument)
        {
            this.Document.Lines.Clear();
            this.ReportStart?.Invoke(this, EventArgs.Empty);

            DataTable table = this.DataSource as DataTable ?? (this.DataSource as DataView)?.ToTable();
            List<GroupHeader> headers = this.Sections.OfType<GroupHeader>().ToList();
            // Footers are laid out innermost first, so the last footer closes the first header.
            List<GroupFooter> footers = this.Sections.OfType<GroupFooter>().Reverse().ToList();

            this.print(this.Sections.OfType<PageHeader>(), null);
            object[] last = null;
            foreach (DataRow row in table == null ? new DataRow[0] : table.Rows.Cast<DataRow>())
            {
                object[] keys = headers.Select(h => row[h.DataField]).ToArray();
                int changed = 0;
                if (last != null)
                {
                    while (changed < keys.Length && object.Equals(keys[changed], last[changed])) changed++;
                    for (int i = headers.Count - 1; i >= changed; i--) this.print(footers.Skip(i).Take(1), null);
                }
                if (last == null || changed < keys.Length)
                {
                    this.print(headers.Skip(changed), row);
                }
                this.print(this.Sections.OfType<Detail>(), row);
                last = keys;
            }
            if (last != null) this.print(Enumerable.Reverse(footers), null);
            this.print(this.Sections.OfType<PageFooter>(), null);
        }

        private void print(IEnumerable<Section> sections, DataRow row)
        {
            foreach (Section section in sections)
            {
                foreach (TextBox box in section.Controls.OfType<TextBox>())
                {
                    if (row != null && !string.IsNullOrEmpty(box.DataField) && row.Table.Columns.Contains(box.DataField))
                        box.Text = Convert.ToString(row[box.DataField]);
                }
                section.RaiseFormat(this);
                if (!section.Visible) continue;
                IEnumerable<string> texts = section.Controls.Where(c => c.Visible).Select(c => c.PrintText)
                    .Where(t => t.Length > 0);
                this.Document.Lines.Add(section.Name + ":\t" + string.Join("\t", texts));
            }
        }

        public void Dispose()
        {
            this.Document.Dispose();
        }
    }

    /// <summary>Paper settings the report start sets.</summary>
    public class PageSettings
    {
        public PaperKind PaperKind { get; set; }
        public PageOrientation Orientation { get; set; }
    }

    /// <summary>A band of the report with its controls.</summary>
    public abstract class Section
    {
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public List<ReportControl> Controls { get; } = new List<ReportControl>();
        public event EventHandler Format;

        internal void RaiseFormat(object sender)
        {
            this.Format?.Invoke(sender, EventArgs.Empty);
        }
    }

    public class PageHeader : Section { }
    public class PageFooter : Section { }
    public class Detail : Section { }
    public class GroupFooter : Section { }

    /// <summary>Starts a new group whenever the value of DataField changes.</summary>
    public class GroupHeader : Section
    {
        public string DataField { get; set; }
    }

    /// <summary>A control placed on a section.</summary>
    public abstract class ReportControl
    {
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        internal abstract string PrintText { get; }
    }

    public class Label : ReportControl
    {
        public string Text { get; set; } = string.Empty;
        internal override string PrintText => this.Text ?? string.Empty;
    }

    public class TextBox : ReportControl
    {
        public string Text { get; set; } = string.Empty;
        public string DataField { get; set; }
        internal override string PrintText => this.Text ?? string.Empty;
    }

    public class CheckBox : ReportControl
    {
        public bool Checked { get; set; }
        public string Text { get; set; } = string.Empty;
        internal override string PrintText => (this.Checked ? "[x]" : "[ ]") + this.Text;
    }

    public class Line : ReportControl
    {
        internal override string PrintText => string.Empty;
    }
}

namespace DataDynamics.ActiveReports.Document
{
    public enum RdfFormat { ARNet }

    public enum PageOrientation { Portrait, Landscape }

    /// <summary>The printer the document is sent to.</summary>
    public class Printer
    {
        public string PrinterName { get; set; }
    }

    /// <summary>The printed lines of a run report.</summary>
    public class SectionDocument : IDisposable
    {
        internal List<string> Lines { get; } = new List<string>();
        public bool CacheToDisk { get; set; }
        public string CacheToDiskLocation { get; set; }
        public Printer Printer { get; } = new Printer();

        /// <summary>Writes the printed lines as UTF-8 text.</summary>
        public void Save(Stream stream, RdfFormat format)
        {
            byte[] bytes = new UTF8Encoding(false).GetBytes(string.Join("\n", this.Lines) + "\n");
            stream.Write(bytes, 0, bytes.Length);
        }

        public void Dispose()
        {
            this.Lines.Clear();
        }
    }
}
