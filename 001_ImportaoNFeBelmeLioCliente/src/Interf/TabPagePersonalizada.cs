/*
 * A tab page that keeps enabled and highlighted flags and derives a text color from them. Enabled
 * and highlighted gives red, enabled alone gives black, and disabled gives dim gray whatever the
 * highlight. Each flag setter recomputes the color and invalidates the parent so it repaints; the
 * color is only stored here and is read through ObterCor.
 */
using System.Drawing;
using System.Windows.Forms;

namespace 랫
{
  public class TabPagePersonalizada : TabPage
  {
    bool destacada = false;
    bool habilitada = true;
    Color corTexto = Color.Black;

    #region Propriedades

    public void DefinirCor(Color valor)
    {
      this.corTexto = valor;
    }

    public Color ObterCor()
    {
      return this.corTexto;
    }

    private void AtualizarCor()
    {
      if ((this.habilitada == true) && (this.destacada == true))
      {
        DefinirCor(Color.Red);
      }
      else if ((this.habilitada == true) && (this.destacada == false))
      {
        DefinirCor(Color.Black);
      }
      else
      {
        DefinirCor(Color.DimGray);
      }

      this.Redesenhar();
    }

    private void Redesenhar()
    {
      if (this.Parent != null) { this.Parent.Invalidate(); }
    }

    public void DefinirHabilitada(bool Valor)
    {
      this.habilitada = Valor;
      this.AtualizarCor();
    }

    public bool EstaHabilitada()
    {
      return habilitada;
    }

    public void DefinirDestacada(bool Valor)
    {
      this.destacada = Valor;
      this.AtualizarCor();
    }

    public bool EstaDestacada()
    {
      return destacada;
    }
    #endregion
  }
}
