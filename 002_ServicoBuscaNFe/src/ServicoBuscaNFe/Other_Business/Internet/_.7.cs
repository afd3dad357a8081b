/*
 * Reply to any request: an integer status plus a message, content and code. Negative status
 * constants are failures and positive ones are states; callers test for StatusSucesso (1) before
 * they continue.
 */
using System;
using System.Xml.Serialization;

namespace 쎦
{
    [XmlRoot("dadosRetorno")]
    public class DadosRetorno : SerializavelXml {
    #region status de retorno
    public const int StatusErroValidacao = -9;
    public const int StatusServidorIndisponivel = -8;
    public const int StatusErroProcessamento = -7;
    public const int StatusEmpresasNaoEnviadas = -6;
    public const int StatusErroDados = -5;
    public const int StatusErroComunicacao = -3;
    public const int StatusNaoProcessado = -1;
    public const int StatusSucesso = 1;
    public const int StatusAguardando = 2;
    public const int StatusProcessando = 3;
    public const int StatusSemRegistros = 4;
    public const int StatusParcial = 5;
    public const int StatusFinalizado = 6;
    #endregion

    #region Atributos
    private int status;

    private String mensagem;

    private String conteudo;

    private int codigo;

    #endregion
    #region Construtores
    /// <summary>
    /// Leaves the status at 0, which matches none of the constants.
    /// </summary>
    public DadosRetorno()
    {
    }

    public DadosRetorno(int status)
    {
        this.status = status;
    }
    #endregion
    #region Getters and Setters

    /// <summary>
    /// Written as an attribute of the "dadosRetorno" root, not as a child element.
    /// </summary>
    [XmlAttribute]
    public int 썼쎨
    {
        get => status;
        set => status = value;
    }

    [XmlElement]
    public string 썼썁
    {
        get => mensagem;
        set => mensagem = value;
    }

    /// <summary>
    /// Holds the new server address in replies to address requests.
    /// </summary>
    [XmlElement]
    public string 썼썍
    {
        get => conteudo;
        set => conteudo = value;
    }

    [XmlElement]
    public int 썼썩
    {
        get => codigo;
        set => codigo = value;
    }

        #endregion
    }
}
