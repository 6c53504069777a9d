/* Stand-in for the system's file associations under Mono (preloaded with LD_PRELOAD; see the README).
   Process.Start of a document (a file that is not a program) makes Mono run the file itself; its fallback
   to xdg-open never runs in this Mono, so the start fails with "Access denied". Here a regular file without
   execute permission counts as runnable, and running it starts "xdg-open <file>" from PATH instead. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <sys/stat.h>
#include <unistd.h>

static int IsDocument(const char *path)
{
    struct stat st;
    return path[0] == '/' && stat(path, &st) == 0 && S_ISREG(st.st_mode) && !(st.st_mode & 0111);
}

int access(const char *path, int mode)
{
    int (*next)(const char *, int) = (int (*)(const char *, int))dlsym(RTLD_NEXT, "access");
    return mode == X_OK && IsDocument(path) ? 0 : next(path, mode);
}

int execve(const char *path, char *const argv[], char *const envp[])
{
    int (*next)(const char *, char *const[], char *const[]) =
        (int (*)(const char *, char *const[], char *const[]))dlsym(RTLD_NEXT, "execve");
    char *const open[] = { "xdg-open", (char *)path, NULL };
    return IsDocument(path) ? execvpe("xdg-open", open, envp) : next(path, argv, envp);
}
