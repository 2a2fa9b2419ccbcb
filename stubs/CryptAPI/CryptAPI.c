/* Stand-in for CryptAPI.dll, the VPN maker's crypto library, which cannot be had here.
   A stand-in key distribution (.dst) is a file whose first line is its password.
   Build: gcc -shared -fPIC -o libCryptAPI.so CryptAPI.c (beside UsbLoad.exe). */
#include <stdio.h>
#include <string.h>

unsigned char IsPasswordCorrespondToDst(const char *dst, const char *psw, unsigned int *err) {
  char line[1024] = "";
  FILE *f = fopen(dst, "rb");
  if (f == NULL) {
    *err = 1;
    return 0;
  }
  if (fgets(line, sizeof line, f) == NULL && ferror(f)) {
    fclose(f);
    *err = 1;
    return 0;
  }
  fclose(f);
  line[strcspn(line, "\r\n")] = '\0';
  *err = strcmp(line, psw) == 0 ? 0 : 2;
  return *err == 0;
}
