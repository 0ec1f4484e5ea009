/*
 * Stand-in do driver da impressora de etiquetas (mp2032.dll), para rodar sem o dispositivo.
 * Só os pontos de entrada que BematechMp2032Modulo chama. O que seria impresso vai para um
 * arquivo com o nome da porta (PortaComunicacao): cada linha de texto, cada código de barras
 * e cada corte. Devolve 1 em caso de sucesso, como o módulo espera; 0 quando falha.
 */
#include <stdio.h>

static FILE *porta_aberta = NULL;

int IniciaPorta(const char *porta)
{
    porta_aberta = fopen(porta, "a");
    return porta_aberta != NULL ? 1 : 0;
}

int FechaPorta(void)
{
    if (porta_aberta != NULL)
        fclose(porta_aberta);
    porta_aberta = NULL;
    return 1;
}

static int Escreve(const char *prefixo, const char *texto)
{
    if (porta_aberta == NULL)
        return 0;
    return fprintf(porta_aberta, "%s%s\n", prefixo, texto) >= 0 ? 1 : 0;
}

int SelecionaQualidadeImpressao(int flag)
{
    return porta_aberta != NULL ? 1 : 0;
}

int ConfiguraCodigoBarras(int altura, int largura, int posicaoCaracteres, int fonte, int margem)
{
    return porta_aberta != NULL ? 1 : 0;
}

int FormataTX(const char *texto, int tipoLetra, int italico, int sublinhado, int expandido, int enfatizado)
{
    return Escreve("", texto);
}

int ImprimeCodigoBarrasCODE128(const char *codigo)
{
    return Escreve("[CODE128] ", codigo);
}

int AcionaGuilhotina(int modo)
{
    return Escreve(modo == 0 ? "[CORTE PARCIAL]" : "[CORTE TOTAL]", "");
}
