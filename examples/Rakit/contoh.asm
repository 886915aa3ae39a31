; Kedipkan LED di PORTB bit 5 (ATmega328P)
.def  hitung = r17
.equ  DDRB  = 0x04
.equ  PORTB = 0x05

awal:   sbi   DDRB,5
ulang:  sbi   PORTB,5
        rcall tunda
        cbi   PORTB,5
        rcall tunda
        rjmp  ulang

tunda:  ldi   hitung,200
lagi:   dec   hitung
        brne  lagi
        ret
