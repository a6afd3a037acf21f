/*
 * Stand-in for Windows' user32.dll, built with gcc so that Mono finds it beside GALDANIA.exe.
 * Only SetProcessDPIAware, which Form1_Load calls: there is no display scaling to switch off
 * here, so it answers TRUE.
 */
int SetProcessDPIAware(void)
{
    return 1;
}
