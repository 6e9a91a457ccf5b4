/*
 * Shared by heicvt.c and xmpc.c: runs a program found on PATH with the given argv, without a
 * shell, and waits for it. Its stdin and stdout are /dev/null (the host process talks to its
 * parent over stdout); stderr is kept. Returns the exit status, or -1 when it could not run or
 * was killed.
 */
#include <errno.h>
#include <fcntl.h>
#include <spawn.h>
#include <sys/wait.h>

extern char **environ;

static int run(char *const argv[])
{
    posix_spawn_file_actions_t fa;
    pid_t pid;
    int st, rc;
    posix_spawn_file_actions_init(&fa);
    posix_spawn_file_actions_addopen(&fa, 0, "/dev/null", O_RDONLY, 0);
    posix_spawn_file_actions_addopen(&fa, 1, "/dev/null", O_WRONLY, 0);
    rc = posix_spawnp(&pid, argv[0], &fa, NULL, argv, environ);
    posix_spawn_file_actions_destroy(&fa);
    if (rc != 0)
        return -1;
    while ((rc = waitpid(pid, &st, 0)) < 0 && errno == EINTR)
        ;
    if (rc < 0)
        return -1;
    return WIFEXITED(st) ? WEXITSTATUS(st) : -1;
}
