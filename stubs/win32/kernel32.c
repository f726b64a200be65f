/*
 * Stand-in for kernel32.dll (Windows), for running under Mono on Linux.
 * Holds only the functions the program calls: GetDriveType, GetVolumeInformation,
 * GetDiskFreeSpaceEx, GetShortPathName, GetLongPathName, CopyFileEx and
 * SetProcessWorkingSetSize. Strings arrive as UTF-8 (CharSet.Ansi and CharSet.Auto
 * under Mono on Linux). Linux has no drive letters, so a "drive" is the mounted file
 * system that holds the path; its data comes from statvfs and /proc/self/mounts.
 * Errors are left in errno as Windows error codes, which is where Mono reads
 * Marshal.GetLastWin32Error from.
 */
#define _GNU_SOURCE
#include <dirent.h>
#include <errno.h>
#include <fcntl.h>
#include <limits.h>
#include <malloc.h>
#include <mntent.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <sys/statvfs.h>
#include <unistd.h>

#define ERROR_FILE_NOT_FOUND 2
#define ERROR_PATH_NOT_FOUND 3
#define ERROR_ACCESS_DENIED 5
#define ERROR_SHARING_VIOLATION 32
#define ERROR_FILE_EXISTS 80
#define ERROR_DISK_FULL 112
#define ERROR_REQUEST_ABORTED 1235

#define DRIVE_NO_ROOT_DIR 1
#define DRIVE_REMOVABLE 2
#define DRIVE_FIXED 3
#define DRIVE_REMOTE 4
#define DRIVE_CDROM 5

#define FILE_CASE_SENSITIVE_SEARCH 0x1
#define FILE_CASE_PRESERVED_NAMES 0x2
#define FILE_READ_ONLY_VOLUME 0x80000

#define COPY_FILE_FAIL_IF_EXISTS 0x1
#define PROGRESS_CONTINUE 0
#define PROGRESS_CANCEL 1
#define PROGRESS_STOP 2
#define PROGRESS_QUIET 3
#define CALLBACK_CHUNK_FINISHED 0
#define CALLBACK_STREAM_SWITCH 1

typedef int (*CopyProgressRoutine)(int64_t totalFileSize, int64_t totalBytesTransferred,
	int64_t streamSize, int64_t streamBytesTransferred, int streamNumber, int callbackReason,
	void *sourceFile, void *destinationFile, void *data);

/* Returns FALSE with the Windows error code in errno, as SetLastError would leave it. */
static int fail(int error)
{
	errno = error;
	return 0;
}

static int win32_error(int unixError)
{
	switch (unixError) {
	case ENOENT: return ERROR_FILE_NOT_FOUND;
	case ENOTDIR: return ERROR_PATH_NOT_FOUND;
	case EEXIST: return ERROR_FILE_EXISTS;
	case ENOSPC: case EDQUOT: return ERROR_DISK_FULL;
	default: return ERROR_ACCESS_DENIED;
	}
}

/* Copies a Windows path into out with '/' separators; a null path means the current folder. */
static void unix_path(const char *path, char *out, size_t size)
{
	size_t i;
	snprintf(out, size, "%s", path != NULL ? path : ".");
	for (i = 0; out[i] != '\0'; i++)
		if (out[i] == '\\')
			out[i] = '/';
}

/* Finds the mount that holds path: the longest mount point that is a prefix of its real path. */
static int find_mount(const char *path, char *source, char *type, size_t size)
{
	char real[PATH_MAX];
	size_t best = 0, len;
	struct mntent *m;
	FILE *f;
	unix_path(path, source, size);
	if (realpath(source, real) == NULL)
		return 0;
	f = setmntent("/proc/self/mounts", "r");
	if (f == NULL)
		return 0;
	while ((m = getmntent(f)) != NULL) {
		len = strlen(m->mnt_dir);
		if (strncmp(real, m->mnt_dir, len) == 0 && (len == 1 || real[len] == '/' || real[len] == '\0') && len >= best) {
			best = len;
			snprintf(source, size, "%s", m->mnt_fsname);
			snprintf(type, size, "%s", m->mnt_type);
		}
	}
	endmntent(f);
	return best > 0;
}

int GetDriveType(const char *rootPathName)
{
	static const char *remote[] = { "nfs", "nfs4", "cifs", "smb3", "smbfs", "ncpfs", "afs", "9p", "ceph", "glusterfs", "fuse.sshfs", "fuse.glusterfs", "davfs", NULL };
	char source[PATH_MAX], type[PATH_MAX], sys[PATH_MAX + 64], dev[PATH_MAX], flag = '0';
	const char *name;
	FILE *f;
	int i;
	if (!find_mount(rootPathName, source, type, sizeof(source)))
		return DRIVE_NO_ROOT_DIR;
	for (i = 0; remote[i] != NULL; i++)
		if (strcmp(type, remote[i]) == 0)
			return DRIVE_REMOTE;
	if (strcmp(type, "iso9660") == 0 || strcmp(type, "udf") == 0)
		return DRIVE_CDROM;
	/* A block device that the kernel marks removable (USB sticks, card readers). */
	if (realpath(source, dev) != NULL && strncmp(dev, "/dev/", 5) == 0) {
		name = strrchr(dev, '/') + 1;
		snprintf(sys, sizeof(sys), "/sys/class/block/%s/removable", name);
		f = fopen(sys, "r");
		if (f == NULL) {
			snprintf(sys, sizeof(sys), "/sys/class/block/%s/../removable", name);
			f = fopen(sys, "r");
		}
		if (f != NULL) {
			flag = (char)fgetc(f);
			fclose(f);
		}
	}
	return flag == '1' ? DRIVE_REMOVABLE : DRIVE_FIXED;
}

/* The label is the name under /dev/disk/by-label that links to the mounted device, if any. */
static void volume_label(const char *source, char *label, size_t size)
{
	char dev[PATH_MAX], link[PATH_MAX + 300], target[PATH_MAX];
	struct dirent *e;
	DIR *d;
	label[0] = '\0';
	if (realpath(source, dev) == NULL || (d = opendir("/dev/disk/by-label")) == NULL)
		return;
	while ((e = readdir(d)) != NULL) {
		snprintf(link, sizeof(link), "/dev/disk/by-label/%s", e->d_name);
		if (e->d_name[0] != '.' && realpath(link, target) != NULL && strcmp(target, dev) == 0) {
			snprintf(label, size, "%s", e->d_name);
			break;
		}
	}
	closedir(d);
}

int GetVolumeInformation(const char *rootPathName, char *volumeNameBuffer, int volumeNameSize,
	int *volumeSerialNumber, int *maximumComponentLength, int *fileSystemFlags,
	char *fileSystemNameBuffer, int fileSystemNameSize)
{
	char path[PATH_MAX], source[PATH_MAX], type[PATH_MAX], label[PATH_MAX];
	struct statvfs vfs;
	unix_path(rootPathName, path, sizeof(path));
	if (statvfs(path, &vfs) != 0 || !find_mount(path, source, type, sizeof(source)))
		return fail(ERROR_PATH_NOT_FOUND);
	if (volumeNameBuffer != NULL && volumeNameSize > 0) {
		volume_label(source, label, sizeof(label));
		snprintf(volumeNameBuffer, volumeNameSize, "%s", label);
	}
	if (volumeSerialNumber != NULL)
		*volumeSerialNumber = (int)(uint32_t)vfs.f_fsid;
	if (maximumComponentLength != NULL)
		*maximumComponentLength = (int)vfs.f_namemax;
	if (fileSystemFlags != NULL)
		*fileSystemFlags = FILE_CASE_SENSITIVE_SEARCH | FILE_CASE_PRESERVED_NAMES | ((vfs.f_flag & ST_RDONLY) ? FILE_READ_ONLY_VOLUME : 0);
	if (fileSystemNameBuffer != NULL && fileSystemNameSize > 0)
		snprintf(fileSystemNameBuffer, fileSystemNameSize, "%s", type);
	return 1;
}

int GetDiskFreeSpaceEx(const char *directoryName, int64_t *freeBytesAvailableToCaller,
	int64_t *totalNumberOfBytes, int64_t *totalNumberOfFreeBytes)
{
	char path[PATH_MAX];
	struct statvfs vfs;
	unix_path(directoryName, path, sizeof(path));
	if (statvfs(path, &vfs) != 0)
		return fail(win32_error(errno));
	if (freeBytesAvailableToCaller != NULL)
		*freeBytesAvailableToCaller = (int64_t)vfs.f_bavail * vfs.f_frsize;
	if (totalNumberOfBytes != NULL)
		*totalNumberOfBytes = (int64_t)vfs.f_blocks * vfs.f_frsize;
	if (totalNumberOfFreeBytes != NULL)
		*totalNumberOfFreeBytes = (int64_t)vfs.f_bfree * vfs.f_frsize;
	return 1;
}

/*
 * Linux keeps no 8.3 names, so like Windows with short names turned off both return the
 * existing path unchanged (with '/' separators): the length copied, the size needed when
 * the buffer is too small, or 0 when the path does not exist.
 */
static unsigned int copy_existing_path(const char *path, char *buffer, unsigned int bufferSize)
{
	char unixPath[PATH_MAX];
	struct stat st;
	size_t len;
	if (path == NULL)
		return (unsigned int)fail(ERROR_PATH_NOT_FOUND);
	unix_path(path, unixPath, sizeof(unixPath));
	if (stat(unixPath, &st) != 0)
		return (unsigned int)fail(win32_error(errno));
	len = strlen(unixPath);
	if (buffer == NULL || len >= bufferSize)
		return (unsigned int)len + 1;
	memcpy(buffer, unixPath, len + 1);
	return (unsigned int)len;
}

unsigned int GetShortPathName(const char *longPath, char *shortPath, unsigned int bufferSize)
{
	return copy_existing_path(longPath, shortPath, bufferSize);
}

unsigned int GetLongPathName(const char *shortPath, char *longPath, unsigned int bufferSize)
{
	return copy_existing_path(shortPath, longPath, bufferSize);
}

/* Sizes are int as the DllImport declares them; -1, -1 trims the process: free heap goes back to the system. */
int SetProcessWorkingSetSize(void *process, int minimumSize, int maximumSize)
{
	if (minimumSize == -1 && maximumSize == -1)
		malloc_trim(0);
	return 1;
}

/* Ends a copy that failed or was cancelled: closes both files, removes the copy unless kept. */
static int end_copy(int in, int out, const char *dest, int keep, int error)
{
	close(in);
	close(out);
	if (!keep)
		unlink(dest);
	return fail(error);
}

/*
 * Copies in 64 KB chunks. The routine is called once at the start of the stream and after
 * every chunk; PROGRESS_CANCEL or a set *cancel flag stops and deletes the copy,
 * PROGRESS_STOP stops and keeps it, both failing with ERROR_REQUEST_ABORTED.
 * The copy keeps the source's permissions and last write time, as Windows keeps attributes
 * and times.
 */
int CopyFileEx(const char *existingFileName, const char *newFileName, CopyProgressRoutine progressRoutine,
	void *data, int *cancel, int copyFlags)
{
	char src[PATH_MAX], dest[PATH_MAX], buffer[65536];
	struct stat st, destSt;
	struct timespec times[2];
	int64_t done = 0;
	ssize_t got, put, off;
	int in, out, reply = PROGRESS_CONTINUE;
	if (existingFileName == NULL || newFileName == NULL)
		return fail(ERROR_PATH_NOT_FOUND);
	unix_path(existingFileName, src, sizeof(src));
	unix_path(newFileName, dest, sizeof(dest));
	in = open(src, O_RDONLY);
	if (in < 0)
		return fail(win32_error(errno));
	if (fstat(in, &st) != 0 || S_ISDIR(st.st_mode)) {
		close(in);
		return fail(ERROR_ACCESS_DENIED);
	}
	if (stat(dest, &destSt) == 0 && destSt.st_dev == st.st_dev && destSt.st_ino == st.st_ino) {
		close(in);
		return fail((copyFlags & COPY_FILE_FAIL_IF_EXISTS) ? ERROR_FILE_EXISTS : ERROR_SHARING_VIOLATION);
	}
	out = open(dest, O_WRONLY | O_CREAT | O_TRUNC | ((copyFlags & COPY_FILE_FAIL_IF_EXISTS) ? O_EXCL : 0), st.st_mode & 07777);
	if (out < 0) {
		got = errno == ENOENT ? ERROR_PATH_NOT_FOUND : win32_error(errno);
		close(in);
		return fail((int)got);
	}
	if (progressRoutine != NULL)
		reply = progressRoutine(st.st_size, 0, st.st_size, 0, 1, CALLBACK_STREAM_SWITCH, (void *)(intptr_t)in, (void *)(intptr_t)out, data);
	for (;;) {
		if (reply == PROGRESS_CANCEL || (cancel != NULL && *cancel))
			return end_copy(in, out, dest, 0, ERROR_REQUEST_ABORTED);
		if (reply == PROGRESS_STOP)
			return end_copy(in, out, dest, 1, ERROR_REQUEST_ABORTED);
		got = read(in, buffer, sizeof(buffer));
		if (got < 0)
			return end_copy(in, out, dest, 0, win32_error(errno));
		if (got == 0)
			break;
		for (off = 0; off < got; off += put) {
			put = write(out, buffer + off, got - off);
			if (put < 0)
				return end_copy(in, out, dest, 0, win32_error(errno));
		}
		done += got;
		if (progressRoutine != NULL && reply != PROGRESS_QUIET)
			reply = progressRoutine(st.st_size, done, st.st_size, done, 1, CALLBACK_CHUNK_FINISHED, (void *)(intptr_t)in, (void *)(intptr_t)out, data);
	}
	times[0] = st.st_atim;
	times[1] = st.st_mtim;
	futimens(out, times);
	close(in);
	if (close(out) != 0) {
		unlink(dest);
		return fail(win32_error(errno));
	}
	return 1;
}
