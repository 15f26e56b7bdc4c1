using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using Lormezo.Core;

namespace Lormezo.Tests
{
	/// <summary>
	/// Starts the program's main window on a domain as Program.Main does and drives its handlers:
	/// a modal dialog that a handler opens is answered by the action given to WhenShown.
	/// </summary>
	public static class MainFormHarness
	{
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>A domain folder as NewDomainWizard writes it; returns its index.lex.</summary>
		public static string NewDomain(string title, params string[] terms)
		{
			string dir = Path.Combine(Path.GetTempPath(), "lormezo-mf-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			DomainArticle domain = new DomainArticle { Title = title, CreateDate = DateTime.Now, CreateUser = "test" };
			string file = Path.Combine(dir, "index.lex");
			File.WriteAllText(Path.Combine(dir, "index.html"), "<html><body><h1>" + title + "</h1></body></html>");
			DomainController dc = new DomainController(domain, dir);
			dc.InitOutline();
			foreach (string term in terms)
				dc.AddEmptyTerm(term, null, false);
			using (Stream s = File.Open(file, FileMode.Create))
				new XmlSerializer(typeof(DomainArticle)).Serialize(s, dc.Domain);
			dc.SaveOutline(Path.Combine(dir, "outline.lcf"));
			return file;
		}

		/// <summary>Shows the main window with Program.OpenFilename set to file (null: none).</summary>
		public static MainForm Start(string file)
		{
			Type program = typeof(MainForm).Assembly.GetType("Lormezo.Program");
			program.GetField("OpenFilename", Any).SetValue(null, file);
			program.GetField("OpenBlank", Any).SetValue(null, file == null);
			MainForm form = new MainForm();
			form.Show();
			Pump(200);
			return form;
		}

		public static T Get<T>(object target, string field)
		{
			return (T)target.GetType().GetField(field, Any).GetValue(target);
		}

		/// <summary>Calls a handler or method of the form by name, as its menu or button does.</summary>
		public static object Call(object target, string method, params object[] args)
		{
			if (args.Length == 0)
				args = new object[] { target, EventArgs.Empty };
			return target.GetType().GetMethod(method, Any).Invoke(target, args);
		}

		/// <summary>Runs answer on the first form of type T that opens (e.g. a modal dialog).</summary>
		static readonly HashSet<Form> answered = new HashSet<Form>();
		public static void WhenShown<T>(Action<T> answer) where T : Form
		{
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += delegate
			{
				answered.RemoveWhere(o => !o.Visible || !Application.OpenForms.Cast<Form>().Contains(o));
				foreach (Form f in Application.OpenForms)
				{
					T dialog = f as T;
					if (dialog != null && dialog.Visible && answered.Add(dialog))
					{
						timer.Stop();
						timer.Dispose();
						answer(dialog);
						return;
					}
				}
			};
			timer.Start();
		}

		/// <summary>Types path into the next file dialog (Mono's own form) and presses its Open button.</summary>
		public static void AnswerFileDialog(string path)
		{
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
					if (f.GetType().FullName.EndsWith("+DialogForm") && f.Visible)
					{
						timer.Dispose();
						Find<ComboBox>(f, c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
						Find<Button>(f, b => b.Text.Replace("&", "") == "Open").PerformClick();
						return;
					}
			};
			timer.Start();
		}

		/// <summary>The first control below parent that is a T and matches.</summary>
		public static T Find<T>(Control parent, Func<T, bool> match) where T : Control
		{
			foreach (Control c in parent.Controls)
			{
				T t = c as T;
				if (t != null && match(t)) return t;
				T inner = Find(c, match);
				if (inner != null) return inner;
			}
			return null;
		}

		/// <summary>A field of the object or of one of its base classes.</summary>
		public static T Field<T>(object o, string name)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, Any | BindingFlags.DeclaredOnly);
				if (f != null)
					return (T)f.GetValue(o);
			}
			throw new MissingFieldException(name);
		}

		/// <summary>The term browser of the main window's current tab.</summary>
		public static TermBrowser Browser(MainForm form)
		{
			return (TermBrowser)typeof(MainForm).GetMethod("GetCurrentBrowser", Any).Invoke(form, null);
		}

		public static void Pump(int milliseconds)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while (DateTime.Now < end)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(5);
			}
		}
	}
}
