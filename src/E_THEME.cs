public enum E_THEME
{
	e_Classic,
	e_GraveYard
}
