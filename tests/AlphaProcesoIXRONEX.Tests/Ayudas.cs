using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Npgsql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Alpha.ProcesoIXRONEX.Tests
{
    /// <summary>
    /// Answers the dialogs that the program opens, as a person would, one answer a dialog in order:
    /// a message box gets the button of that text pressed; another dialog (a file dialog, the input
    /// box) gets the text typed into its field and its accept button pressed. The message boxes'
    /// texts are kept.
    /// </summary>
    internal sealed class Respuestas : IDisposable
    {
        private readonly Queue<string> pendientes;
        private readonly System.Windows.Forms.Timer reloj = new System.Windows.Forms.Timer { Interval = 250 };
        private Form visto;
        public readonly List<string> Mensajes = new List<string>();

        public Respuestas(params string[] respuestas)
        {
            pendientes = new Queue<string>(respuestas);
            reloj.Tick += (s, e) => Responder();
            reloj.Start();
        }

        private void Responder()
        {
            Form dialogo = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
            // A dialog is answered on the tick after it is first seen, once it is fully shown.
            if (dialogo == null || dialogo != visto || pendientes.Count == 0)
            {
                visto = dialogo;
                return;
            }
            visto = null;
            string respuesta = pendientes.Dequeue();
            FieldInfo texto = dialogo.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            if (texto != null)
            {
                Mensajes.Add((string)texto.GetValue(dialogo));
                dialogo.Controls.OfType<Button>().Single(b => b.Text == respuesta).PerformClick();
                // Xvfb has no window manager to give the focus back to the window under the box.
                Application.OpenForms.Cast<Form>().FirstOrDefault(f => !f.Modal)?.ActiveControl?.Focus();
            }
            else
            {
                dialogo.Controls.Cast<Control>().Single(c => c is TextBox || (c as ComboBox)?.DropDownStyle == ComboBoxStyle.DropDown).Text = respuesta;
                ((Button)dialogo.AcceptButton).PerformClick();
            }
        }

        public void Dispose()
        {
            reloj.Dispose();
        }
    }

    internal static class Pantalla
    {
        public static void Esperar(Func<bool> condicion)
        {
            DateTime limite = DateTime.Now.AddSeconds(30);
            while (!condicion())
            {
                Assert.True(DateTime.Now < limite, "La ventana no llegó al estado esperado");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public static T Buscar<T>(Control padre, string nombre) where T : Control
        {
            return (T)padre.Controls.Find(nombre, true).Single();
        }

        public static Button Boton(Control padre, string texto)
        {
            return Todos(padre).OfType<Button>().Single(b => b.Text == texto);
        }

        private static IEnumerable<Control> Todos(Control padre)
        {
            return padre.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Todos(c)));
        }

        /// <summary>
        /// A key pressed while the control has the focus; the window sees it first (KeyPreview).
        /// </summary>
        public static void Tecla(Control control, Keys tecla)
        {
            control.Focus();
            Invocar(control.FindForm(), "OnKeyDown", new KeyEventArgs(tecla));
        }

        public static void Invocar(Control control, string metodo, EventArgs args)
        {
            control.GetType().GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { args.GetType() }, null).Invoke(control, new object[] { args });
        }

        /// <summary>
        /// The colour drawn on the screen at the middle of a table's cell.
        /// </summary>
        public static Color ColorDeCelda(DataGridView tabla, int columna, int fila)
        {
            Rectangle celda = tabla.GetCellDisplayRectangle(columna, fila, false);
            using (Bitmap punto = new Bitmap(1, 1))
            {
                using (Graphics g = Graphics.FromImage(punto))
                {
                    g.CopyFromScreen(tabla.PointToScreen(new Point(celda.X + celda.Width / 2, celda.Y + 3)), Point.Empty, new Size(1, 1));
                }
                return punto.GetPixel(0, 0);
            }
        }
    }

    /// <summary>
    /// The tests' own rows in the program's database, through the connection entry that the program reads.
    /// </summary>
    internal static class Base
    {
        public static readonly string Conexion = ConfigurationManager.ConnectionStrings["SINTIA"].ConnectionString;

        public static string NuevoInterno()
        {
            return "T" + Guid.NewGuid().ToString("N").Substring(0, 15).ToUpper();
        }

        public static List<object[]> Leer(string sql, params object[] valores)
        {
            using (NpgsqlConnection cn = new NpgsqlConnection(Conexion))
            {
                cn.Open();
                using (NpgsqlDataReader dr = Comando(cn, sql, valores).ExecuteReader())
                {
                    List<object[]> filas = new List<object[]>();
                    while (dr.Read())
                    {
                        object[] fila = new object[dr.FieldCount];
                        dr.GetValues(fila);
                        filas.Add(fila);
                    }
                    return filas;
                }
            }
        }

        public static void Ejecutar(string sql, params object[] valores)
        {
            using (NpgsqlConnection cn = new NpgsqlConnection(Conexion))
            {
                cn.Open();
                Comando(cn, sql, valores).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The rows of the interno's operation: its header, items and cancellations.
        /// </summary>
        public static long FilasDeOperacion(string interno)
        {
            return (long)Leer("select (select count(*) from dbo.caratulaIXRONEX where interno = @p0) + (select count(*) from dbo.articulosIXRONEX where interno = @p0) + (select count(*) from dbo.cancelacionesIXRONEX where interno = @p0)", interno).Single()[0];
        }

        /// <summary>
        /// Removes every row of these internos from the tables that the program writes.
        /// </summary>
        public static void Borrar(params string[] internos)
        {
            foreach (string tabla in new[] { "caratula", "subitems", "descargas", "caratulaIXRONEX", "articulosIXRONEX", "cancelacionesIXRONEX" })
            {
                Ejecutar("delete from dbo." + tabla + " where interno = any(@p0)", (object)internos);
            }
        }

        private static NpgsqlCommand Comando(NpgsqlConnection cn, string sql, object[] valores)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(sql, cn);
            for (int i = 0; i < valores.Length; i++)
            {
                cmd.Parameters.AddWithValue("p" + i, valores[i] ?? DBNull.Value);
            }
            return cmd;
        }
    }
}
